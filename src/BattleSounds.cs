/*
 * Plays battle-scene music and effects through one SoundLoader attached to a lazily created
 * BattleSounds GameObject. Init orders every sound id on that loader, and PlaySound and StopSound
 * map each BattleSoundType to one of those ids. A new enum value therefore needs an OrderSound
 * call and a case in both switches, or it does nothing. While the scene atmosphere flag is on,
 * Update replays the audience scream at random intervals whenever it is not already playing.
 */
using UnityEngine;

public class BattleSounds : MonoBehaviour
{
    public enum BattleSoundType
    {
        BGM_Settle, //发物资界面

        BGM_RoundEnd, //回合结束界面

        SFX_AudiencesScream, //观众尖叫声

        SFX_AudienceNoise, //观众喧闹声

        SFX_AudienceLose, //观众失败

        SFX_BattleSceneIn, //进入战斗场景

        SFX_Cheer, //胜利欢呼

        SFX_CrossHit, //重击命中

        SFX_HookHit, //勾拳命中

        SFX_WeakHit, //轻击命中

        SFX_GuardSuccess, //防御成功
    }

    private const float TIME_NOSIE_DELAY_TIME_MIN = 5;//观众喧哗声播放间隔时间最小值
    private const float TIME_NOSIE_DELAY_TIME_MAX = 10;//观众喧哗声播放间隔时间最大值

    /// <summary>
    /// Update draws the scream countdown from these bounds in seconds. The float Random.Range can
    /// return any value from 5 to 10 inclusive.
    /// </summary>
    private const float TIME_SCREAM_DELAY_TIME_MIN = 5;//观众尖叫声播放间隔时间最小值
    private const float TIME_SCREAM_DELAY_TIME_MAX = 10;//观众尖叫声播放间隔时间最大值

    #region 单例
    private static BattleSounds _instance = null;
    private static readonly object _lock = new object();

    /// <summary>
    /// Double-checked locking creates the GameObject and component once and runs Init before
    /// returning them. The object is not marked DontDestroyOnLoad, so it goes away with its scene.
    /// Unity's overloaded == then reports the destroyed component as null, and the next access
    /// builds a fresh one.
    /// </summary>
    public static BattleSounds Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        GameObject go = new GameObject("BattleSounds");
                        _instance = go.AddComponent<BattleSounds>();
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// The body is empty; calling it through Instance is enough to create and initialise the
    /// singleton before the first sound is needed.
    /// </summary>
    public void Build() { }
    #endregion

    /// <summary>
    /// This loader lives on the same GameObject, and every Play, Stop and GetAudioSource call goes
    /// through it with the numeric sound ids.
    /// </summary>
    private SoundLoader _soundLoader;

    /// <summary>
    /// Gates the scream loop in Update; it is off after Init until OpenSceneAtmosphere sets it.
    /// </summary>
    private bool _isOpenSceneAtmosphere; //是否打开场景氛围音

    private float _noiseDelayTime; //观众喧哗声本轮播放间隔时间 [独立设置]
    /// <summary>
    /// Seconds left before the next scream. It starts at 0, so on the first frame after opening, if
    /// the scream is silent, it plays at once.
    /// </summary>
    private float _screamDelayTime; //观众尖叫声本轮播放间隔时间 [独立设置]

    private void Init()
    {
        // BuildBind reuses a SoundLoader already on this object, or adds and registers one.
        _soundLoader = SoundLoader.BuildBind(this.gameObject);

        // Ids must be ordered before use. Play and Stop ignore unordered ids, and GetAudioSource,
        // used in Update, throws for them.
        _soundLoader.OrderSound(2001002);
        _soundLoader.OrderSound(2001003);

        _soundLoader.OrderSound(1001024);
        _soundLoader.OrderSound(1001025);
        _soundLoader.OrderSound(1001015);
        _soundLoader.OrderSound(1001016);
        _soundLoader.OrderSound(1001027);
        _soundLoader.OrderSound(1001017);
        _soundLoader.OrderSound(1001018);
        _soundLoader.OrderSound(1001019);
        _soundLoader.OrderSound(1001023);

        _soundLoader.OrderSound(2001004);

        _isOpenSceneAtmosphere = false;
    }

    /// <summary>
    /// 播放音效
    /// </summary>
    /// <param name="battleSoundType">音效类型</param>
    /// <param name="delay">播放延时</param>
    public void PlaySound(BattleSoundType battleSoundType, float delay = 0)
    {
        // delay is handed to the AudioSource as a playback delay in seconds; a type with no case
        // here plays nothing.
        switch (battleSoundType)
        {
            case BattleSoundType.BGM_RoundEnd:
                _soundLoader.Play(2001003, delay);
                break;
            case BattleSoundType.BGM_Settle:
                _soundLoader.Play(2001002, delay);
                break;

            case BattleSoundType.SFX_AudienceLose:
                _soundLoader.Play(1001015, delay);
                break;
            case BattleSoundType.SFX_AudienceNoise:
                _soundLoader.Play(1001024, delay);
                break;
            case BattleSoundType.SFX_AudiencesScream:
                _soundLoader.Play(1001025, delay);
                break;
            case BattleSoundType.SFX_BattleSceneIn:
                _soundLoader.Play(1001016, delay);
                break;
            case BattleSoundType.SFX_Cheer:
                _soundLoader.Play(1001027, delay);
                break;
            case BattleSoundType.SFX_CrossHit:
                _soundLoader.Play(1001017, delay);
                break;
            case BattleSoundType.SFX_HookHit:
                _soundLoader.Play(1001018, delay);
                break;
            case BattleSoundType.SFX_GuardSuccess:
                _soundLoader.Play(1001019, delay);
                break;
            case BattleSoundType.SFX_WeakHit:
                _soundLoader.Play(1001023, delay);
                break;
        }
    }

    /// <summary>
    /// 停止音效
    /// </summary>
    /// <param name="battleSoundType">音效类型</param>
    public void StopSound(BattleSoundType battleSoundType)
    {
        switch (battleSoundType)
        {
            case BattleSoundType.BGM_RoundEnd:
                _soundLoader.Stop(2001003);
                break;
            case BattleSoundType.BGM_Settle:
                _soundLoader.Stop(2001002);
                break;

            case BattleSoundType.SFX_AudienceLose:
                _soundLoader.Stop(1001015);
                break;
            case BattleSoundType.SFX_AudienceNoise:
                _soundLoader.Stop(1001024);
                break;
            case BattleSoundType.SFX_AudiencesScream:
                _soundLoader.Stop(1001025);
                break;
            case BattleSoundType.SFX_BattleSceneIn:
                _soundLoader.Stop(1001016);
                break;
            case BattleSoundType.SFX_Cheer:
                _soundLoader.Stop(1001027);
                break;
            case BattleSoundType.SFX_CrossHit:
                _soundLoader.Stop(1001017);
                break;
            case BattleSoundType.SFX_HookHit:
                _soundLoader.Stop(1001018);
                break;
            case BattleSoundType.SFX_GuardSuccess:
                _soundLoader.Stop(1001019);
                break;
            case BattleSoundType.SFX_WeakHit:
                _soundLoader.Stop(1001023);
                break;
        }
    }

    void Update()
    {
        // The countdown only drains while the scream is silent, so each gap is measured from the
        // end of the previous scream. Example: a draw of 7.3 with frames of 0.02 s reaches zero
        // after about 365 silent frames. The scream then plays, and a new wait of 5 to 10 seconds
        // is drawn.
        if (_isOpenSceneAtmosphere)
        {
            //检测观众尖叫声
            bool isPlayScream = _soundLoader.GetAudioSource(1001025).isPlaying;
            if (!isPlayScream)
            {
                _screamDelayTime -= Time.deltaTime;
                if (_screamDelayTime <= 0)
                {
                    PlaySound(BattleSoundType.SFX_AudiencesScream);
                    RandomNextScreamDelayTime();
                }
            }
        }
    }

    /// <summary>随机下一次播放观众喧哗声的间隔时间</summary>
    private void RandomNextNosieDelayTime()
    {
        _noiseDelayTime = UnityEngine.Random.Range(TIME_NOSIE_DELAY_TIME_MIN, TIME_NOSIE_DELAY_TIME_MAX);
    }

    /// <summary>随机下一次播放观众尖叫声的间隔时间</summary>
    private void RandomNextScreamDelayTime()
    {
        _screamDelayTime = UnityEngine.Random.Range(TIME_SCREAM_DELAY_TIME_MIN, TIME_SCREAM_DELAY_TIME_MAX);
    }

    /// <summary>开启场景氛围音效</summary>
    public void OpenSceneAtmosphere()
    {
        // _screamDelayTime is left as it was, so reopening resumes the remaining countdown rather
        // than restarting it.
        _isOpenSceneAtmosphere = true;
    }

    /// <summary>关闭场景氛围音</summary>
    public void CloseSceneAtmosphere()
    {
        // Stops future screams but does not stop one that is already playing.
        _isOpenSceneAtmosphere = false;
    }
}
