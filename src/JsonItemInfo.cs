/*
 * Holds the saved count for one item id. Count starts at 0.
 */
using System;

/// <summary>
/// 存档：物品数量（1001金币，1002体力）
/// </summary>
[Serializable]
public class JsonItemInfo
{
    public int ItemId;
    public int Count;

    public JsonItemInfo()
    {
    }

    public JsonItemInfo(int itemId)
    {
        ItemId = itemId;
    }
}
