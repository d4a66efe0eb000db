/// <summary>
/// 全局定义
/// </summary>
public class AllDefine
{
    /// <summary>
    /// 系统文本在语言表中的key，与表中其他key不重叠
    /// </summary>
    public enum SystemLanguageModel
    {
        /// <summary>
        /// Every member has an explicit value, so reordering the entries changes no key. The keys
        /// run 9000001 to 9000025 without gaps.
        /// </summary>
        String_NoticeTitle = 9000001,
        String_Recharge = 9000002,
        String_GetItemBtnOk = 9000003,
        String_GetItemTitle = 9000004,
        String_BuySuccess = 9000005,
        String_GetItemDes = 9000006,
        String_GetItemDesNoCount = 9000007,
        String_UnlockItem = 9000008,
        String_DayGetMoney = 9000009,
        String_NoticeNoEnoughTitle = 9000010,
        String_NoticeNoEnough = 9000011,
        String_NoticeMoneyNoEnoughTitle = 9000012,
        String_MoneyNoEnoungh = 9000013,
        String_CompetitionCostNoEnough = 9000014,
        /// <summary>
        /// The entries from 9000015 onward are the VIP texts.
        /// </summary>
        String_WelcomeVip = 9000015,
        String_VipInfo1 = 9000016,
        String_VipInfo2 = 9000017,
        String_VipFreeMoney = 9000018,
        String_VipFreeMoneyDes = 9000019,
        String_VipFreeEnergy = 9000020,
        String_VipFreeEnergyDes = 9000021,
        String_VipNoAd = 9000022,
        String_VipNoAdDes = 9000023,
        String_ObtainsVip = 9000024,
        String_VipIAP = 9000025,
    }
}
