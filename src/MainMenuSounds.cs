/*
 * Lazily creates a MainMenuSounds GameObject with its own SoundLoader, orders one music id on it,
 * and starts or stops that id on request. Unlike UISounds, the object is not kept across scene
 * loads.
 */
using UnityEngine;

public class MainMenuSounds : MonoBehaviour
{
    #region 单例
    private static MainMenuSounds _instance = null;
    private static readonly object _lock = new object();
    public static MainMenuSounds Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        GameObject go = new GameObject("MainMenuSounds");
                        _instance = go.AddComponent<MainMenuSounds>();
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }
    #endregion

    private SoundLoader _soundLoader;

    private void Init()
    {
        _soundLoader = SoundLoader.BuildBind(this.gameObject);
        // Ordering here is required, since SoundLoader.Play ignores ids it has not ordered.
        _soundLoader.OrderSound(2001001);
    }

    /// <summary>播放主页背景音乐</summary>
    public void PlayBGMMainMenu()
    {
        _soundLoader.Play(2001001);
    }
    /// <summary>停止音乐</summary>
    public void StopBgm() {
        _soundLoader.Stop(2001001);
    }
}
