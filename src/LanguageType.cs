/// <summary>
/// 游戏语言，值为语言表中该语言所在的列
/// </summary>
public enum LanguageType
{
    /// <summary>
    /// 英文
    /// </summary>
    English = 1,
    /// <summary>
    /// 简体中文
    /// </summary>
    Chinese = 2,
}
