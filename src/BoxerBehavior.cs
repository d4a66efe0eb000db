/// <summary>
/// Lists a boxer's high-level actions (attacking, avoiding, circling round or waiting), numbered
/// from zero.
/// </summary>
public enum BoxerBehavior
{
    /// <summary>
    /// 进攻
    /// </summary>
    Attack = 0,
    /// <summary>
    /// 躲避
    /// </summary>
    Avoid,
    /// <summary>
    /// 绕圈
    /// </summary>
    CircleRound,
    /// <summary>
    /// 等待
    /// </summary>
    Wait,
}
