/// <summary>
/// 特效的位置模式
/// </summary>
public enum FxPlayMode
{
    /// <summary>
    /// 参照世界坐标
    /// </summary>
    WorldPos = 0,
    /// <summary>
    /// 参照父位置
    /// </summary>
    LocalPos = 1,
}
