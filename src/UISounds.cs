/*
 * Plays interface sounds and a cheering background track through one SoundLoader on a UISounds
 * GameObject that is created on first use and kept across scene loads. Init orders every id once.
 * PlaySound and StopSound translate each UISoundType into one of those ids, and PlayBgmCheer and
 * StopBgmCheer drive the extra music id. Adding a UISoundType needs an OrderSound call and a case
 * in both switches; otherwise it plays and stops nothing.
 */
using UnityEngine;

public class UISounds : MonoBehaviour
{
    /// <summary>
    /// Each value maps to exactly one id, shared by PlaySound and StopSound.
    /// </summary>
    public enum UISoundType
    {
        BtnClick,   //按钮点击

        DialogShow, //弹窗出现

        GetItem, //获取物品音效

        UpLevel, //升级音效

        ReadyNarrate, //准备画外音音效

        Round1, //R1

        Round2, //R2

        Round3, //R3

        Bell, //敲钟声

        Fight, //FIGHT

        UseEnergy,  //消耗体力

        Applaud, //拍手声

        KO,//击倒
    }

    #region 单例
    private static UISounds _instance = null;
    private static readonly object _lock = new object();
    /// <summary>
    /// Double-checked locking builds the object once. DontDestroyOnLoad is applied before the
    /// component is added, so the singleton and its loader outlive scene changes.
    /// </summary>
    public static UISounds Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        GameObject go = new GameObject("UISounds");
                        GameObject.DontDestroyOnLoad(go);

                        _instance = go.AddComponent<UISounds>();
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// The body is empty; calling it through Instance creates and initialises the singleton before
    /// the first sound is needed.
    /// </summary>
    public void Build() { }
    #endregion

    /// <summary>
    /// This loader lives on the same GameObject, and every id below is resolved through it.
    /// </summary>
    private SoundLoader _soundLoader;

    private void Init()
    {
        _soundLoader = SoundLoader.BuildBind(this.gameObject);

        // Ids not ordered here are ignored by Play and Stop without any error.
        _soundLoader.OrderSound(1001001);
        _soundLoader.OrderSound(1001002);
        _soundLoader.OrderSound(1001003);
        _soundLoader.OrderSound(1001005);
        _soundLoader.OrderSound(1001006);
        _soundLoader.OrderSound(1001007);
        _soundLoader.OrderSound(1001008);
        _soundLoader.OrderSound(1001009);
        _soundLoader.OrderSound(1001010);
        _soundLoader.OrderSound(1001011);
        _soundLoader.OrderSound(1001013);
        _soundLoader.OrderSound(1001014);
        _soundLoader.OrderSound(1001020);

        // BattleSounds orders the same id, but each class orders it on its own loader, and
        // PlayBgmCheer uses this one.
        _soundLoader.OrderSound(2001004);
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="uiSoundType">音效类型</param>
    /// <param name="delay">播放延时</param>
    public void PlaySound(UISoundType uiSoundType, float delay = 0)
    {
        // delay is a playback delay in seconds; a type with no case falls through the switch and
        // nothing plays.
        switch (uiSoundType)
        {
            case UISoundType.BtnClick:
                _soundLoader.Play(1001001, delay);
                break;
            case UISoundType.DialogShow:
                _soundLoader.Play(1001002, delay);
                break;
            case UISoundType.GetItem:
                _soundLoader.Play(1001003, delay);
                break;
            case UISoundType.UpLevel:
                _soundLoader.Play(1001005, delay);
                break;
            case UISoundType.ReadyNarrate:
                _soundLoader.Play(1001006, delay);
                break;
            case UISoundType.Round1:
                _soundLoader.Play(1001007, delay);
                break;
            case UISoundType.Round2:
                _soundLoader.Play(1001008, delay);
                break;
            case UISoundType.Round3:
                _soundLoader.Play(1001009, delay);
                break;
            case UISoundType.Bell:
                _soundLoader.Play(1001010, delay);
                break;
            case UISoundType.Fight:
                _soundLoader.Play(1001011, delay);
                break;
            case UISoundType.UseEnergy:
                _soundLoader.Play(1001013, delay);
                break;
            case UISoundType.Applaud:
                _soundLoader.Play(1001014, delay);
                break;

            case UISoundType.KO:
                _soundLoader.Play(1001020, delay);
                break;
        }
    }

    /// <summary>
    /// 停止音效
    /// </summary>
    /// <param name="uiSoundType">音效类型</param>
    public void StopSound(UISoundType uiSoundType)
    {
        // Stops only the one id mapped to the type, so other sounds keep playing.
        switch (uiSoundType)
        {
            case UISoundType.BtnClick:
                _soundLoader.Stop(1001001);
                break;
            case UISoundType.DialogShow:
                _soundLoader.Stop(1001002);
                break;
            case UISoundType.GetItem:
                _soundLoader.Stop(1001003);
                break;
            case UISoundType.UpLevel:
                _soundLoader.Stop(1001005);
                break;
            case UISoundType.ReadyNarrate:
                _soundLoader.Stop(1001006);
                break;
            case UISoundType.Round1:
                _soundLoader.Stop(1001007);
                break;
            case UISoundType.Round2:
                _soundLoader.Stop(1001008);
                break;
            case UISoundType.Round3:
                _soundLoader.Stop(1001009);
                break;
            case UISoundType.Bell:
                _soundLoader.Stop(1001010);
                break;
            case UISoundType.Fight:
                _soundLoader.Stop(1001011);
                break;
            case UISoundType.UseEnergy:
                _soundLoader.Stop(1001013);
                break;
            case UISoundType.Applaud:
                _soundLoader.Stop(1001014);
                break;

            case UISoundType.KO:
                _soundLoader.Stop(1001020);
                break;
        }
    }

    /// <summary>播放UI界面背景音乐</summary>
    public void PlayBgmCheer()
    {
        // Uses the default delay of 0, so the track starts at once.
        _soundLoader.Play(2001004);
    }

    /// <summary>停止UI界面背景音乐</summary>
    public void StopBgmCheer() {
        _soundLoader.Stop(2001004);
    }
}
