/// <summary>
/// 拳手动作接口
/// </summary>
public interface IBoxerAnim {

	#region 移动

	/// <summary>
	/// Each play method matches one AnimationType member, and the regions follow the same category
	/// order as that enum's code bands.
	/// </summary>
	void PlayIdle();

	void PlayMoveFoward();

	void PlayMoveBehind();

	void PlayMoveLeft();

	void PlayMoveRight();

	void PlayWeakIdle();

	#endregion

	#region 进攻

	void PlayCrossLeft();

	void PlayCrossRight();

	void PlayHookLeft();

	void PlayHookRight();

	void PlayUpHookLeft();

	void PlayUpHookRight();

	#endregion

	#region 防御

	void PlayGuard();

	void PlayIdleToGuard();

	void PlayGuardToIdle();

	void PlayGuardLeft();

	void PlayGuardRight();

	void PlayGuardHead();

	#endregion

	#region 闪避

	void PlayDodge();

	/// <summary>
	/// The four directional dodges are the only plays that take a parameter, a normalized time
	/// whose handling is left to the implementer.
	/// </summary>
	void PlayDodgeBehind(float normalizeTime);

	void PlayDodgeLeft(float normalizeTime);

	void PlayDodgeRight(float normalizeTime);

	void PlayDodgeSquats(float normalizeTime);

	#endregion

	#region 受击

	void PlayHitFront();

	void PlayHitLeft();

	void PlayHitRight();

	#endregion

	#region KO

	/// <summary>
	/// The knockout plays mirror the three codes 60001–60003.
	/// </summary>
	void PlayKOCross();

	void PlayKOHookLeft();

	void PlayKOHookRight();

	#endregion

	#region 其他动作接口

	void PlayReadyPose();

	void PlayWin();

	void PlayRest();

	#endregion
}
