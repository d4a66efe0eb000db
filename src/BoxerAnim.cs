/*
 * Maps each boxer action to one PlayAnimation call on the AnimationControl that RequireComponent
 * guarantees on the same object. Moves, idle, weak idle, guard, KO, ready pose and rest clips are
 * started without a follow-up. Punches, guard and hit reactions and dodges pass PlayIdle so the
 * boxer returns to idle, while IdleToGuard chains into PlayGuard. Every method is virtual, so a
 * subclass can add state and hit-box handling around the same clips.
 */
using UnityEngine;

[RequireComponent (typeof(AnimationControl))]
public class BoxerAnim : MonoBehaviour, IBoxerAnim
{
    protected AnimationControl _animControl;
    public AnimationControl AnimControl{
        get{return _animControl;}
    }

	/// <summary>
	/// Caching in Awake makes the controller available before any other component's Start calls a
	/// Play method.
	/// </summary>
	public virtual void Awake () {
        _animControl = transform.GetComponent<AnimationControl>();
	}

    public virtual void PlayIdle()
    {
        // Idle passes 0.25 as the second argument where the other clips pass 0.1; the fight
        // subclass overrides this with 0.2.
        _animControl.PlayAnimation(AnimationType.Idle, 0.25F, 0);
    }

    public virtual void PlayMoveFoward()
    {
        // Base movement clips have no end callback; the fight subclass adds PlayIdle to each.
        _animControl.PlayAnimation(AnimationType.MoveForward,0.1F,0);
    }

    public virtual void PlayMoveBehind()
    {
        _animControl.PlayAnimation(AnimationType.MoveBehind, 0.1F, 0);
    }

    public virtual void PlayMoveLeft()
    {
        _animControl.PlayAnimation(AnimationType.MoveLeft, 0.1F, 0);
    }

    public virtual void PlayMoveRight()
    {
        _animControl.PlayAnimation(AnimationType.MoveRigth, 0.1F, 0);
    }

    public virtual void PlayWeakIdle()
    {
        _animControl.PlayAnimation(AnimationType.WeakIdle, 0.1F, 0);
    }

    public virtual void PlayCrossLeft()
    {
        // PlayIdle is given as the end callback; because it is virtual, the delegate runs a
        // subclass override of PlayIdle when one exists.
        _animControl.PlayAnimation(AnimationType.CrossLeft, 0.1F,0,PlayIdle);
    }

    public virtual void PlayCrossRight()
    {
        _animControl.PlayAnimation(AnimationType.CrossRight, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayHookLeft()
    {
        _animControl.PlayAnimation(AnimationType.HookLeft, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayHookRight()
    {
        _animControl.PlayAnimation(AnimationType.HookRight, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayUpHookLeft()
    {
        _animControl.PlayAnimation(AnimationType.UpHookLeft, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayUpHookRight()
    {
        _animControl.PlayAnimation(AnimationType.UpHookRight, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayGuard()
    {
        _animControl.PlayAnimation(AnimationType.Guard, 0.1F, 0);
    }

    public virtual void PlayIdleToGuard()
    {
        // Chains into PlayGuard instead of idle so the boxer holds the guard pose after raising
        // it.
        _animControl.PlayAnimation(AnimationType.IdleToGuard, 0.1F, 0, PlayGuard);
    }

    public virtual void PlayGuardToIdle()
    {
        _animControl.PlayAnimation(AnimationType.GuardToIdle, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayGuardLeft()
    {
        _animControl.PlayAnimation(AnimationType.GuardLeft, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayGuardRight()
    {
        _animControl.PlayAnimation(AnimationType.GuardRight, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayGuardHead()
    {
        _animControl.PlayAnimation(AnimationType.GuardHead, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayDodge()
    {
        _animControl.PlayAnimation(AnimationType.Dodge, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayDodgeBehind(float normalizeTime = 0)
    {
        // The requested normalized time is applied to the clip before it is played; the default 0
        // leaves it at the start.
        _animControl.SetAnimNormalizedTime(AnimationType.DodgeBehind, normalizeTime);
        _animControl.PlayAnimation(AnimationType.DodgeBehind, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayDodgeLeft(float normalizeTime = 0)
    {
        _animControl.SetAnimNormalizedTime(AnimationType.DodgeLeft, normalizeTime);
        _animControl.PlayAnimation(AnimationType.DodgeLeft, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayDodgeRight(float normalizeTime = 0)
    {
        _animControl.SetAnimNormalizedTime(AnimationType.DodgeRight, normalizeTime);
        _animControl.PlayAnimation(AnimationType.DodgeRight, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayDodgeSquats(float normalizeTime = 0)
    {
        _animControl.SetAnimNormalizedTime(AnimationType.DodgeSquats, normalizeTime);
        _animControl.PlayAnimation(AnimationType.DodgeSquats, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayHitFront()
    {
        _animControl.PlayAnimation(AnimationType.HitFront, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayHitLeft()
    {
        _animControl.PlayAnimation(AnimationType.HitLeft, 0.1F, 0, PlayIdle);
    }

    public virtual void PlayHitRight()
    {
        _animControl.PlayAnimation(AnimationType.HitRight, 0.1F, 0, PlayIdle);
    }

    /// <summary>
    /// KO clips get no end callback, so nothing here switches the boxer back to idle.
    /// </summary>
    public virtual void PlayKOCross()
    {
        _animControl.PlayAnimation(AnimationType.KOCross, 0.1F, 0);
    }

    public virtual void PlayKOHookLeft()
    {
        _animControl.PlayAnimation(AnimationType.KOHookLeft, 0.1F, 0);
    }

    public virtual void PlayKOHookRight()
    {
        _animControl.PlayAnimation(AnimationType.KOHookRight, 0.1F, 0);
    }

    public virtual void PlayReadyPose()
    {
        _animControl.PlayAnimation(AnimationType.ReadyPose, 0.1F, 0);
    }


    public virtual void PlayWin()
    {
        // Win uses a four-argument overload with a trailing 0, unlike the three-argument call in
        // the fight subclass's override.
        _animControl.PlayAnimation(AnimationType.Win, 0.1F, 0, 0);
    }

    public virtual void PlayRest()
    {
        _animControl.PlayAnimation(AnimationType.Rest, 0.1F, 0);
    }
}
