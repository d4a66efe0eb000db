/// <summary>
/// Input command codes: 0–5 are the punches, 6–8 guard and dodge, 9–12 movement.
/// </summary>
public enum CommondType
{
    CrossLeft = 0,
    CrossRight = 1,
    HookLeft = 2,
    HookRight = 3,
    UpHookLeft = 4,
    UpHookRight = 5,
    GuardOpen = 6,
    GuardClose = 7,
    Dodge = 8,
    MoveForward = 9,
    MoveBehind = 10,
    MoveRight = 11,
    MoveLeft = 12,
}
