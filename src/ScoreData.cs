/// <summary>
/// 一名拳手一个回合（或全场）的统计
/// </summary>
public class ScoreData
{
    public int PunchCount; //出拳次数
    public int HitCount; //命中次数
    public int GuardSuccesCount; //格挡成功次数
    public int DodgeSuccessCount; //闪避成功次数
    public int DisruptingCount; //破防次数
    public int Score; //得分

    /// <summary>
    /// 命中率（百分比）
    /// </summary>
    public float HitRate
    {
        get { return PunchCount == 0 ? 0 : HitCount * 100f / PunchCount; }
    }
}
