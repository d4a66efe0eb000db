/// <summary>
/// 拳手的四个属性
/// </summary>
public enum PropertyType
{
    Vitality,                               //属性
    Strength,
    Stamina,
    Speed,
}
