/// <summary>
/// 比赛类型
/// </summary>
public enum CompetitionType
{
    /// <summary>
    /// 练习
    /// </summary>
    Practice = 0,
    /// <summary>
    /// 普通比赛
    /// </summary>
    General = 1,
}
