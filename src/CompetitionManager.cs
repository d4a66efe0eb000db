/*
 * Directs one fight scene: the round intro, the round clock of a general match, the end of a round
 * by the clock or of the match by a KO, the score board between rounds, the result by KO or score
 * and the settling. Practice has no clock and no settling; a KO in practice goes back to the menu.
 * Blue is the player, red the enemy.
 */
using UnityEngine;

public class CompetitionManager : MonoBehaviour
{
    #region 单例
    /// <summary>
    /// The instance is created on a new GameObject at first access. Init must still run before
    /// StartCompetion or any fight method uses the stored boxers.
    /// </summary>
    private static CompetitionManager _instance = null;
    private static readonly object _lock = new object();

    public static CompetitionManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        GameObject go = new GameObject("CompetitionManager");
                        _instance = go.AddComponent<CompetitionManager>();
                    }
                }
            }
            return _instance;
        }
    }
    #endregion

    private const int ROUND_COUNT = 3; //回合数
    private const float ROUND_TIME = 60; //每回合时长（秒）
    private const int FX_ID_KO = 1003; //击倒特效

    public CompetitionType CompetionType;
    /// <summary>
    /// IsStart gates both the round clock here and the hit judging in DamageDeciderManager.
    /// RoundStart sets it, and StopFight clears it.
    /// </summary>
    public bool IsStart; //回合进行中
    public bool IsFinish; //比赛结束
    public bool IsKoFinish; //以KO结束
    public bool IsBlueWin;
    /// <summary>
    /// CurRound starts at 1 and is raised only by ReloadNextRound. CurCountDown is reset there to
    /// ROUND_TIME.
    /// </summary>
    public int CurRound = 1;
    public float CurCountDown = ROUND_TIME;

    private BoxerState _blueState;
    private BoxerState _redState;
    private Transform _bluePos;
    private Transform _redPos;
    private EnemyAIControl _enemyAI;
    private EasyTouch _easyTouch;
    private KoSpotLight _koSpotLight;

    public void Init(CompetitionType competitionType, BoxerState blueState, Transform bluePos, BoxerState redState, Transform redPos, EasyTouch easyTouch, KoSpotLight koSpotLight)
    {
        CompetionType = competitionType;
        _blueState = blueState;
        _redState = redState;
        _bluePos = bluePos;
        _redPos = redPos;
        // The red boxer must carry an EnemyAIControl. The blue boxer's InputCommond is fetched
        // later by StartCompetion and StopFight.
        _enemyAI = redState.GetComponent<EnemyAIControl>();
        _easyTouch = easyTouch;
        _koSpotLight = koSpotLight;
    }

    void Update()
    {
        // Practice rounds never time out, so a practice fight ends only by a KO.
        if (!IsStart || CompetionType == CompetitionType.Practice)
            return;
        CurCountDown -= Time.deltaTime;
        if (CurCountDown <= 0)
        {
            // Clamped so the countdown never goes negative.
            CurCountDown = 0;
            StopFight();
            // After the last round, the higher total score wins. On a tie, blue wins if its
            // remaining HP fraction is at least red's; for example, blue 40/100 against red 40/100
            // is a blue win. The && binds tighter than the ||.
            if (CurRound >= ROUND_COUNT)
            {
                IsFinish = true;
                ScoreData blue = ScoreCalculManager.Instance.GetTotalScoreData(_blueState.BoxerCode);
                ScoreData red = ScoreCalculManager.Instance.GetTotalScoreData(_redState.BoxerCode);
                IsBlueWin = blue.Score > red.Score || blue.Score == red.Score && _blueState.CurHp / _blueState.Hp >= _redState.CurHp / _redState.Hp;
            }
            // Earlier rounds also lead to the score board. IsFinish stays false there, so
            // BoxerGoOffStage plays the round-end music rather than the settle music.
            RoundDialog.Instance.PlayTimeOut(ScoreBoardDialog.Instance.PlayCameraInterlude);
        }
    }

    /// <summary>
    /// 开始比赛：敌人AI就位，第一回合登场
    /// </summary>
    public void StartCompetion()
    {
        // The AI gets the player's input and its difficulty now, but it stays disabled until
        // RoundStart.
        _enemyAI.Init(_blueState.GetComponent<InputCommond>());
        _enemyAI.SetAiDifficultyConfig(UtilsTools.FindEnemyAiContent(SaveDataManager.Instance.CurEnemyAiConfigId));
        _enemyAI.enabled = false;
        BoxerAppearOnStage();
    }

    public void SwitchEasyTouch(bool isOn)
    {
        _easyTouch.enabled = isOn;
    }

    /// <summary>
    /// 投降：判负并结算
    /// </summary>
    public void Surrender()
    {
        // Fighting stops before settling, and the match counts as a blue loss.
        StopFight();
        IsFinish = true;
        IsBlueWin = false;
        SettleBoxerAndClubInfo();
    }

    /// <summary>
    /// 拳手登场并播放回合开场
    /// </summary>
    public void BoxerAppearOnStage()
    {
        // Both boxers are moved to their start transforms and activated.
        SetBoxerOnStage(_blueState, _bluePos, true);
        SetBoxerOnStage(_redState, _redPos, true);
        BattleSounds.Instance.OpenSceneAtmosphere();
        if (CompetionType == CompetitionType.Practice)
        {
            BattleDialog.Instance.PlayDialogShowPracticeIn();
        }
        else
        {
            BattleDialog.Instance.PlayDialogShowAnim();
        }
        // RoundStart is handed over as the callback of the round animation, so input and the AI
        // turn on through it.
        RoundDialog.Instance.PlayRoundAnim(RoundStart);
    }

    /// <summary>
    /// 拳手下场，显示计分板
    /// </summary>
    public void BoxerGoOffStage()
    {
        SetBoxerOnStage(_blueState, _bluePos, false);
        SetBoxerOnStage(_redState, _redPos, false);
        _koSpotLight.CloseFocusLight();
        BattleSounds.Instance.CloseSceneAtmosphere();
        // The music depends on IsFinish, so the match state must be set before this runs.
        BattleSounds.Instance.PlaySound(IsFinish ? BattleSounds.BattleSoundType.BGM_Settle : BattleSounds.BattleSoundType.BGM_RoundEnd);
    }

    /// <summary>
    /// 进入下一回合：恢复部分生命和全部体力
    /// </summary>
    public void ReloadNextRound()
    {
        // Runs between rounds. HP recovers by a share of max HP; for example, Hp 100, CurHp 30 and
        // a coefficient of 0.2 give 50, clamped at Hp. Stamina refills fully.
        CurRound++;
        CurCountDown = ROUND_TIME;
        foreach (BoxerState state in new BoxerState[] { _blueState, _redState })
        {
            state.CurHp = Mathf.Clamp(state.CurHp + state.Hp * GameConfig.RECOVERY_HP_COEFFICENT, 0, state.Hp);
            state.CurStamina = state.Stamina;
        }
    }

    /// <summary>
    /// 结算拳手与俱乐部（只有普通比赛）
    /// </summary>
    public void SettleBoxerAndClubInfo()
    {
        // Practice and any other type never touch the save data.
        if (CompetionType != CompetitionType.General)
            return;
        SaveDataManager.Instance.CompetitionSettleClubInfo(IsBlueWin);
        // Only the first settled general match sets the flag and queues the first-competition VIP
        // offer.
        if (!PlayerPrefsTools.OpenedFirstCompetition)
        {
            PlayerPrefsTools.SetOpenedFirstCompetition(true);
            PlayerDataManager.Instance.PaddingShowFirstCompetitionVip();
        }
    }

    /// <summary>
    /// 击倒：比赛以KO结束（练习则回到主菜单）
    /// </summary>
    public void KnockOut(BoxerState loser, AttackType attackType)
    {
        StopFight();
        IsKoFinish = true;
        // In practice IsFinish stays false, so the KO loads the scene at build index 2 instead of
        // the score board.
        IsFinish = CompetionType == CompetitionType.General;
        // Only a red loser makes blue the winner.
        IsBlueWin = loser == _redState;
        BoxerAnimInFight loserAnim = loser.GetComponent<BoxerAnimInFight>();
        // Crosses play the front KO, left hooks and left uppercuts play the left KO, and
        // everything else plays the right KO.
        switch (attackType)
        {
            case AttackType.CrossLeft:
            case AttackType.CrossRight:
                loserAnim.PlayKOCross();
                break;
            case AttackType.HookLeft:
            case AttackType.UpHookLeft:
                loserAnim.PlayKOHookLeft();
                break;
            default:
                loserAnim.PlayKOHookRight();
                break;
        }
        (IsBlueWin ? _blueState : _redState).GetComponent<BoxerAnimInFight>().PlayWin();
        // The spotlight and the KO effect are placed at the loser's position.
        _koSpotLight.OpenFocusLight(loser.transform.position);
        FxControlManager.Instance.PlayFx(FX_ID_KO, loser.transform.position);
        BattleSounds.Instance.PlaySound(IsBlueWin ? BattleSounds.BattleSoundType.SFX_Cheer : BattleSounds.BattleSoundType.SFX_AudienceLose);
        if (IsFinish)
        {
            RoundDialog.Instance.PlayKO(ScoreBoardDialog.Instance.PlayCameraInterlude);
        }
        else
        {
            RoundDialog.Instance.PlayKO(() => SceneMoudle.SceneManager.Instance.LoadSceneByIndex(2));
        }
    }

    private void RoundStart()
    {
        IsStart = true;
        SwitchEasyTouch(true);
        _enemyAI.enabled = true;
    }

    private void StopFight()
    {
        // Clears input and the AI, and resets both boxers' InputCommond state.
        IsStart = false;
        SwitchEasyTouch(false);
        _enemyAI.enabled = false;
        _blueState.GetComponent<InputCommond>().ClearCommond();
        _redState.GetComponent<InputCommond>().ClearCommond();
    }

    private void SetBoxerOnStage(BoxerState state, Transform pos, bool isOn)
    {
        // A boxer leaving the stage is set to idle before it is hidden. In both directions it is
        // moved back to its start transform.
        if (!isOn)
        {
            state.GetComponent<BoxerAnimInFight>().PlayIdle();
        }
        state.transform.position = pos.position;
        state.transform.rotation = pos.rotation;
        state.gameObject.SetActive(isOn);
    }
}
