/// <summary>
/// Holds constant event-id strings for channel and club statistics, plus the current club-score
/// bucket. CurLevelId reads SaveDataManager's CurClubScore on each access and maps it to half-open
/// 200-point ranges from 600 to 2000. Anything below 600, negatives included, gives "[0-600)", and
/// 2000 or more gives "[2000-infinite)". For example, 1399 gives "[1200-1400)" and 1400 gives
/// "[1400-1600)".
/// </summary>
public class LorroFenUmengId {
	 /// <summary> 创建俱乐部的次数) </summary>
    public const string CreateClub = "CreateClub";

    #region 渠道接入

    /// <summary>玩家打开商城的方式 </summary>
    public const string Guide = "Guide";

    /// <summary> 引导玩家进入第三方推广服的过程 </summary>
    public const string GuideCompetition = "GuideCompetition"; 

    #endregion

    #region 俱乐部等级统计

    /// <summary>
    /// 当前玩家俱乐部所在等级
    /// </summary>
    public static string CurLevelId {
        get {
            int score = SaveDataManager.Instance.CurClubScore;
            if (score < 600) {
                return Level_0_600;
            } else if (score >= 600 && score < 800) {
                return Level_600_800;
            } else if (score >= 800 && score < 1000) {
                return Level_800_1000;
            } else if (score >= 1000 && score < 1200) {
                return Level_1000_1200;
            } else if (score >= 1200 && score < 1400) {
                return Level_1200_1400;
            } else if (score >= 1400 && score < 1600) {
                return Level_1400_1600;
            } else if (score >= 1600 && score < 1800) {
                return Level_1600_1800;
            } else if (score >= 1800 && score < 2000) {
                return Level_1800_2000;
            } else {
                return Level_2000_infinite;
            }
        }
    }


    public const string Level_0_600 = "[0-600)";

    public const string Level_600_800 = "[600-800)";

    public const string Level_800_1000 = "[800-1000)";
      
    public const string Level_1000_1200 = "[1000-1200)";

    public const string Level_1200_1400 ="[1200-1400)";

    public const string Level_1400_1600 = "[1400-1600)";

    public const string Level_1600_1800 = "[1600-1800)";

    public const string Level_1800_2000 = "[1800-2000)";

    public const string Level_2000_infinite = "[2000-infinite)";

    #endregion
}
