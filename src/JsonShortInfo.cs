/*
 * Holds the saved state of one pair of shorts. Its comparer orders by ownership only, then by
 * ascending id.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 存档：短裤信息
/// </summary>
[Serializable]
public class JsonShortInfo
{
    public int ShortId;
    public bool IsOwn;
    /// <summary>
    /// Stored in the save, but OwnCompare does not use it.
    /// </summary>
    public bool IsUnlock;

    public JsonShortInfo()
    {
    }

    public JsonShortInfo(int shortId)
    {
        ShortId = shortId;
    }

    /// <summary>
    /// 已拥有在前，同类按编号
    /// </summary>
    public class OwnCompare : IComparer<JsonShortInfo>
    {
        public int Compare(JsonShortInfo x, JsonShortInfo y)
        {
            // Comparing y against x puts owned shorts first.
            int result = y.IsOwn.CompareTo(x.IsOwn);
            return result != 0 ? result : x.ShortId.CompareTo(y.ShortId);
        }
    }
}
