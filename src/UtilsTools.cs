/*
 * Static helpers that sit between the config tables held by ContentManager and the player's save
 * data in SaveDataManager. The lookup methods each pass an id and the matching table dictionary to
 * ContentManager.Instance.FindContent. The award and competition-cost methods combine such a row
 * with the player's current state. The remaining helpers change the engine's time scale, read the
 * UTC clock, and copy a GameObject under a new parent.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 通用工具方法
/// </summary>
public class UtilsTools
{
    public const string NoticeIconPath = "UISprites/Icon_Notice";

    /// <summary>
    /// Each read looks the item row up again rather than caching it. The name properties pass the
    /// row's NameId through LanguageManager, so they follow the current language.
    /// </summary>
    public static string MoneyIconPath { get { return FindItemContent(1001).IconPath; } }
    public static string EnergyIconPath { get { return FindItemContent(1002).IconPath; } }
    public static string ItemMoneyName { get { return LanguageManager.Instance.GetValue(FindItemContent(1001).NameId); } }
    public static string ItemEnergyName { get { return LanguageManager.Instance.GetValue(FindItemContent(1002).NameId); } }

    /// <summary>
    /// 当前时间戳（秒）
    /// </summary>
    public static long GetTimeNowTimeStamp()
    {
        // Seconds since the Unix epoch in UTC, so the value does not depend on the device's time
        // zone.
        return DateTimeOffset.UtcNow.ToUnixTimeSeconds();
    }

    public static void PauseGame()
    {
        // A time scale of 0 makes Time.deltaTime 0, so anything driven by scaled time stops until
        // ResumeGame sets the scale back to 1. Any other scale set before the pause is not
        // restored.
        Time.timeScale = 0;
    }

    public static void ResumeGame()
    {
        Time.timeScale = 1;
    }

    /// <summary>
    /// 发放奖励列表中的一条奖励
    /// </summary>
    public static void GetAwrad(int awardId)
    {
        SaveDataManager sdm = SaveDataManager.Instance;
        AwardListContent content = ContentManager.Instance.FindContent<AwardListContent>(awardId, ContentManager.Instance.DicAwardListContents);
        // For boxers, gloves and shorts, AwardWay.Get grants ownership, and any other way only
        // unlocks the entry. Items ignore the way and always add Count to the stock.
        bool isGet = content.AwardWay == AwardWay.Get;
        // An award type without a case here grants nothing.
        switch (content.AwardType)
        {
            case AwardType.Item:
                sdm.Additem(content.ItemId, content.Count);
                break;
            case AwardType.Boxer:
                if (isGet) sdm.OwnBoxer(content.ItemId); else sdm.UnlockBoxer(content.ItemId);
                break;
            case AwardType.Glove:
                if (isGet) sdm.OwnGlove(content.ItemId); else sdm.UnlockGlove(content.ItemId);
                break;
            case AwardType.Short:
                if (isGet) sdm.OwnShort(content.ItemId); else sdm.UnlockShort(content.ItemId);
                break;
        }
    }

    public static ItemContent FindItemContent(int id)
    {
        return ContentManager.Instance.FindContent<ItemContent>(id, ContentManager.Instance.DicItemContents);
    }

    public static EnemyAiContent FindEnemyAiContent(int id)
    {
        return ContentManager.Instance.FindContent<EnemyAiContent>(id, ContentManager.Instance.DicEnemyAiContents);
    }

    public static EnemyPropertyContenet FindEnemyPropertyContent(int id)
    {
        return ContentManager.Instance.FindContent<EnemyPropertyContenet>(id, ContentManager.Instance.DicEnemyPropertyContenets);
    }

    public static AnimationConfigContent FindAnimationConfigContent(int id)
    {
        return ContentManager.Instance.FindContent<AnimationConfigContent>(id, ContentManager.Instance.DicAnimationConfigContents);
    }

    public static AlneNorPayProductContent FindAlneNorPayProductContent(int id)
    {
        return ContentManager.Instance.FindContent<AlneNorPayProductContent>(id, ContentManager.Instance.DicAlneNorPayProductContents);
    }

    /// <summary>
    /// 当前俱乐部等级的普通比赛消耗（取等级不超过俱乐部等级的最高一档）
    /// </summary>
    public static CompetitionCostContent GetCurGeneralCompetitionCostCostContent()
    {
        ContentManager cm = ContentManager.Instance;
        List<CompetitionCostContent> contents = cm.DataToList<CompetitionCostContent>(cm.DicCompetitionCostContents);
        CompetitionCostContent result = null;
        // This picks the highest ClubLv not above the player's level, whatever the list order.
        // With rows at levels 1, 5 and 10 and club level 7, row 1 is taken, 5 replaces it, and 10
        // is skipped, so the result is 5. Among rows with the same level, the first one found is
        // kept.
        for (int i = 0; i < contents.Count; i++)
        {
            if (contents[i].ClubLv <= SaveDataManager.Instance.CurClubLv && (result == null || contents[i].ClubLv > result.ClubLv))
            {
                result = contents[i];
            }
        }
        // Reached when every row needs a higher level than the player has, or when the table is
        // empty, for example when the lowest row is level 2 and the club is level 1.
        if (result == null)
        {
            throw new Exception("俱乐部等级：" + SaveDataManager.Instance.CurClubLv + "无比赛消耗配置CompetitionCostContent");
        }
        return result;
    }

    /// <summary>
    /// 复制物体到父节点下，保持原本的局部位置、旋转与缩放
    /// </summary>
    public static GameObject CopyCreateGameObject(GameObject original, Transform parent)
    {
        // The copy is made without a parent, and SetParent keeps its world placement. The next
        // lines then overwrite the local position, rotation and scale with the original's, so the
        // copy sits under the new parent as the original sits under its own. Setting the name
        // drops the "(Clone)" suffix that Instantiate adds.
        GameObject go = GameObject.Instantiate(original);
        go.name = original.name;
        go.transform.SetParent(parent);
        go.transform.localPosition = original.transform.localPosition;
        go.transform.localRotation = original.transform.localRotation;
        go.transform.localScale = original.transform.localScale;
        return go;
    }
}
