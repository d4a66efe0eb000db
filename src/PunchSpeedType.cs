/// <summary>
/// 出拳速度类型
/// </summary>
public enum PunchSpeedType
{
    Normal = 0, //体力足够
    Weak = 1, //体力不足
}
