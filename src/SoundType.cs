/// <summary>
/// 声音类型，分别受音效开关和音乐开关控制
/// </summary>
public enum SoundType {
    /// <summary>
    /// 音效
    /// </summary>
    Sound = 1,
    /// <summary>
    /// 音乐
    /// </summary>
    Music = 2,
}
