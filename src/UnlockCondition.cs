/// <summary>
/// 解锁条件（拳手、拳套、短裤表的解锁列）
/// </summary>
public enum UnlockCondition {
    /// <summary>
    /// 无条件解锁
    /// </summary>
    UnLock = 1,
    /// <summary>
    /// 俱乐部等级达到解锁参数
    /// </summary>
    ClubLv = 2,
    /// <summary>
    /// 礼包获得
    /// </summary>
    GiftBag = 3,
}
