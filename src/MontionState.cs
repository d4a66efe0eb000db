/// <summary>
/// 拳手动作状态
/// </summary>
public enum MontionState
{
    Idle = 0, //待机，可出拳、格挡、闪避
    Attack = 1, //出拳中
    CloseFist = 2, //收拳中
    Guard = 3, //格挡中
    GuardResponse = 4, //格挡成功的反应
    Dodge = 5, //闪避中
    DodgeResponse = 6, //闪避成功的反应，可反击
    Hit = 7, //受击中
}
