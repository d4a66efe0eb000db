/// <summary>
/// 碰撞体类型
/// </summary>
public enum ColliderSharp {
    /// <summary>
    /// 球
    /// </summary>
    Sphere = 1,
    /// <summary>
    /// 长方体
    /// </summary>
    Box,
}
