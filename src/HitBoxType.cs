/// <summary>
/// 碰撞盒子类型
/// </summary>
public enum HitBoxType
{
    /// <summary>
    /// 受击左拳
    /// </summary>
    HitBox_HitLeftFist = 1,
    /// <summary>
    /// 受击右拳
    /// </summary>
    HitBox_HitRightFist = 2,
    /// <summary>
    /// 拳手头部
    /// </summary>
    HitBox_Head = 3,
    /// <summary>
    /// 拳手身体
    /// </summary>
    HitBox_Body = 4,
    /// <summary>
    /// 闪避范围
    /// </summary>
    HitBox_Dodge = 5
}
