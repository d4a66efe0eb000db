/// <summary>
/// 充值商品类型
/// </summary>
public enum RechargeItemType {
    /// <summary>
    /// 金币
    /// </summary>
    Money = 1,
    /// <summary>
    /// 体力
    /// </summary>
    Energy = 2,
}
