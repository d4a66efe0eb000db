/// <summary>
/// Distinguishes the ordinary battle camera (0) from the knockout camera (1).
/// </summary>
public enum CameraType
{
    /// <summary>
    /// 战斗镜头
    /// </summary>
    Battle = 0,
    /// <summary>
    /// KO镜头
    /// </summary>
    Ko,
}
