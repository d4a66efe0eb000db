/// <summary>
/// 战斗中可用的道具，取自item表第五列
/// </summary>
public enum GoodsType
{
    /// <summary>
    /// 天赋卡
    /// </summary>
    ActiveVip = 1,
    /// <summary>
    /// 激素卡
    /// </summary>
    AddEnergy = 2,
    /// <summary>
    /// 增加金币
    /// </summary>
    AddMoney = 3,
    /// <summary>
    /// 广告卡
    /// </summary>
    RemoveAdv = 4,
}
