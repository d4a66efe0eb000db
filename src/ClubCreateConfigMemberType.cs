/// <summary>
/// 表member
/// </summary>
public enum ClubCreateConfigMemberType
{
    /// <summary>
    /// 旗子
    /// </summary>
    FlagIconPath = 1,
    /// <summary>
    /// 颜色
    /// </summary>
    ColorIconPath = 2,
    /// <summary>
    /// 拳手
    /// </summary>
    BoxerId = 3
}
