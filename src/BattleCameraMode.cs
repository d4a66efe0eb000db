/// <summary>
/// 战斗镜头模式
/// </summary>
public enum BattleCameraMode {
	/// <summary>
	///  普通镜头模式
	/// </summary>
	Nromal = 0,
	/// <summary>
	/// 特写镜头
	/// </summary>
	Feature = 1,
}
