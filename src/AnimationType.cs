/*
 * Enumerates fighter animation states and attack kinds used in battle. AnimationType gives each
 * animation an explicit numeric code grouped by category, while AttackType is a compact zero-based
 * index covering only the six punches.
 */
using System;

/// <summary>
/// 动作类型
/// </summary>
[Serializable]
public enum AnimationType {

    #region 移动

    /// <summary>
    /// Codes are banded by category: 1xxxx movement, 2xxxx attacks, 3xxxx guards, 4xxxx dodges,
    /// 5xxxx hits, 6xxxx knockouts, 7xxxx other poses.
    /// </summary>
    MoveForward = 10001, //向前移动
    MoveBehind = 10002, //向后移动
    MoveLeft = 10003, //向左移动
    MoveRigth = 10004, //向右移动
    Idle = 10005, //待机
    WeakIdle = 10006, //弱状态待机动画

    #endregion

    #region 攻击

    CrossLeft = 20001, //左直拳
    CrossRight = 20002, //右直拳
    HookLeft = 20003, //左摆拳
    HookRight = 20004, //右摆拳
    UpHookLeft = 20005, //左勾拳
    UpHookRight = 20006, //右勾拳

    #endregion

    #region 防御
    Guard = 30001, // 防御
    IdleToGuard = 30002, // 待机切换防御
    GuardToIdle = 30003, // 防御切换待机
    GuardHead = 30004, // 护头防御
    GuardLeft = 30005, // 左臂格挡
    GuardRight = 30006, // 右臂格挡

    #endregion

    #region 躲避

    DodgeBehind = 40001, // 后退躲避
    DodgeLeft = 40002, // 左躲避
    DodgeRight = 40003, // 右躲避
    DodgeSquats = 40004, // 蹲下
    Dodge = 40005, // 躲避

    #endregion

    #region 受击

    HitFront = 50001, // 正面受击
    HitLeft = 50002, // 左受击
    HitRight = 50003, // 右受击

    #endregion

    #region ko

    KOCross = 60001,
    KOHookLeft = 60002, //左摆动击倒
    KOHookRight = 60003, //右摆动击倒

    #endregion

    #region 其他待定

    ReadyPose = 70001, //准备姿势
    Rest = 70002, //Rest
    Win = 70003 //Win

    #endregion

}

/// <summary>
/// 进攻类型
/// </summary>
[Serializable]
public enum AttackType {

    /// <summary>
    /// The values 0–5 follow the same punch order as codes 20001–20006, so code minus 20001 gives
    /// the value; for example, HookRight is 20004 - 20001 = 3.
    /// </summary>
    CrossLeft = 0, //左直拳
    CrossRight = 1, //右直拳
    HookLeft = 2, //左摆拳
    HookRight = 3, //右摆拳
    UpHookLeft = 4, //左勾拳
    UpHookRight = 5, //右勾拳

}
