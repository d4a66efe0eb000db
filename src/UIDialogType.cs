/// <summary>
/// 面板类型
/// </summary>
public enum UIDialogType
{
    /// <summary>
    /// Used as the key in UIManager's dialog dictionary, so each value maps to at most one
    /// registered dialog.
    /// </summary>
    MainMenu,
    Match,
    Ready,
    Battle,
    Settle,
    Curtain,
    Round,
    ScoreBoard,
    Tips,
    Welcome,
    ClubInfo,
    Pause,
    MakeSure,
    RankAwardInfo,
    Advertisement,
    Recharge,
    Guide,
    Vip,
    Bonus,
    Evaluation,
    Redeem,
    AboutUs,
    Inform,
    SuperPackage,
}
