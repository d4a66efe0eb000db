/*
 * Holds the saved state of one glove: whether it is owned and whether it is unlocked. A nested
 * comparer puts owned gloves first, then unlocked ones, with ties ordered by ascending id.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 存档：拳套信息
/// </summary>
[Serializable]
public class JsonGloveInfo
{
    public int GloveId;
    public bool IsOwn;
    public bool IsUnlock;

    public JsonGloveInfo()
    {
    }

    public JsonGloveInfo(int gloveId)
    {
        GloveId = gloveId;
    }

    /// <summary>
    /// 已拥有在前，其次已解锁，同类按编号
    /// </summary>
    public class OwnUnlockCompare : IComparer<JsonGloveInfo>
    {
        public int Compare(JsonGloveInfo x, JsonGloveInfo y)
        {
            // Comparing y against x puts true first, because false sorts before true.
            int result = y.IsOwn.CompareTo(x.IsOwn);
            if (result == 0)
                result = y.IsUnlock.CompareTo(x.IsUnlock);
            return result != 0 ? result : x.GloveId.CompareTo(y.GloveId);
        }
    }
}
