/*
 * Holds one boxer's saved record as public fields that LitJson reads and writes. It also provides
 * comparers for sorting lists of these records with List.Sort or Array.Sort. The parameterless
 * constructor lets the JSON mapper create instances, and the other constructor sets the identity
 * fields while leaving the counters at zero.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 存档：拳手信息
/// </summary>
[Serializable]
public class JsonBoxerInfo
{
    public int BoxerId;
    public string Name;
    public string CnName;
    public bool IsOwn;
    public bool IsUnlock;
    public int WinCount;
    public int TotalCount;
    /// <summary>
    /// These initializers run for both constructors, so a new record starts with GameConfig's
    /// default glove and short.
    /// </summary>
    public int GloveId = GameConfig.DEFAULT_GLOVE;
    public int ShortId = GameConfig.DEFAULT_SHORT;

    public JsonBoxerInfo()
    {
    }

    public JsonBoxerInfo(int boxerId, string name, string cnName)
    {
        BoxerId = boxerId;
        Name = name;
        CnName = cnName;
    }

    /// <summary>
    /// 胜率从高到低
    /// </summary>
    public class WinRateCompare : IComparer<JsonBoxerInfo>
    {
        public int Compare(JsonBoxerInfo x, JsonBoxerInfo y)
        {
            // Compares y against x to get descending order. A boxer with 3 wins in 4 fights (0.75)
            // sorts before one with 1 win in 2 fights (0.5).
            return WinRate(y).CompareTo(WinRate(x));
        }

        private static float WinRate(JsonBoxerInfo info)
        {
            // A boxer with no fights gets 0 instead of a division by zero, so it ties with boxers
            // that have never won.
            return info.TotalCount == 0 ? 0 : (float)info.WinCount / info.TotalCount;
        }
    }

    /// <summary>
    /// 已拥有在前，其次已解锁，同类按编号
    /// </summary>
    public class OwnUnlockCompare : IComparer<JsonBoxerInfo>
    {
        public int Compare(JsonBoxerInfo x, JsonBoxerInfo y)
        {
            // false sorts before true in bool.CompareTo, so comparing y against x puts owned
            // records first.
            int result = y.IsOwn.CompareTo(x.IsOwn);
            if (result == 0)
                result = y.IsUnlock.CompareTo(x.IsUnlock);
            // Ties on both flags fall back to ascending BoxerId, which keeps the order stable
            // between sorts.
            return result != 0 ? result : x.BoxerId.CompareTo(y.BoxerId);
        }
    }
}
