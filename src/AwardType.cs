/// <summary>
/// 奖励类型
/// </summary>
public enum AwardType {
    /// <summary>
    /// 道具，需要读取道具表对应的图标
    /// </summary>
    Item = 1,

    /// <summary>
    /// 拳套，需要读取拳套表对应的图标
    /// </summary>
    Glove = 2,

    /// <summary>
    /// 拳击短裤，需要读取短裤表对应的图标
    /// </summary>
    Short = 3,

    /// <summary>
    /// 拳手，读取拳手对应的头像
    /// </summary>
    Boxer = 4,
}

/// <summary>
/// 奖励来源
/// </summary>
public enum AwardWay {

    /// <summary>
    /// 获得
    /// </summary>
    Get = 1,
    /// <summary>
    /// 解锁
    /// </summary>
    Unlock = 2,

}
