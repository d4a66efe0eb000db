/// <summary>
/// UI组件类型
/// </summary>
public enum UIComType
{
    /// <summary>
    /// The value that a BaseComponet subclass such as Messageitem passes to its base constructor.
    /// </summary>
    BoxerItem,
    GloveItem,
    ShortItem,
    ClubCreateFlagItem,
    ClubCreateColorItem,
    ClubCreateBoxerItem,
    ClubRankInfoItem,
    RankAwardItem,
    RankAwardInfoItem,
    RechargeItem,
    MessageItem,
}
