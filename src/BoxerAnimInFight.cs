/*
 * Drives a boxer's clips during a fight, keeping the public CurMontionState and CurAttackType in
 * step with what is playing. Start resolves the boxer code, glove hit boxes, input and stalemate
 * components, and every Play override then closes all hit triggers before starting its clip.
 * Punches schedule three timed events: a wind-up speed at the start, then the punch speed plus the
 * matching glove trigger switched on, then the trigger off with the state set to CloseFist; each
 * punch also deducts stamina. Most clips end through PlayIdle, which resets the state to Idle, and
 * Update cuts a guard reaction short once guard input is released.
 */
using UnityEngine;
using System;

public class BoxerAnimInFight : BoxerAnim,IBoxerCode
{
    //动作状态
    public MontionState CurMontionState;
    /// <summary>
    /// Only the punch methods write this, so it keeps the last punch after the boxer returns to
    /// idle.
    /// </summary>
    public AttackType CurAttackType;

    //拳丁编号
    private int _boxerCode;
    public int BoxerCode {
        get { return _boxerCode; }
    }

    private BoxerHitBoxs _boxerHitBoxs;//拳套珠子组件

    private InputCommond _inputCommond; //指令组件

    public InputCommond InputCommond {
        get { return _inputCommond; }
    }

    private BoxerStalemate _boxerStalemate;//拳丁僵持状态组件

    //获取拳丁的属性模块
    public BoxerState BelongBoxerState {
        // Looked up through DamageDeciderManager on every access, so it depends on _boxerCode
        // having been set in Start.
        get { return DamageDeciderManager.Instance.GetBoxerState(_boxerCode); }
    }

    /// <summary>
    /// Every Play method uses the hit boxes fetched here, so Start must have run first. A
    /// BoxerState still holding its default code throws, naming the object.
    /// </summary>
    private void Start()
    {
        BoxerState boxerState = transform.GetComponent<BoxerState>();
        if (boxerState.BoxerCodeIsDefault())
        {
            throw new Exception(boxerState.name+"的BaseCode未被分配");
        }
        _boxerCode = boxerState.BoxerCode;
        // Hit boxes come from the state registered under this code rather than from a component on
        // this object.
        _boxerHitBoxs = BelongBoxerState.BoxerHitBoxsCom;
        _inputCommond = transform.GetComponent<InputCommond>();
        _boxerStalemate = transform.GetComponent<BoxerStalemate>();
    }

    void Update()
    {
        // Only GuardResponse is polled: releasing guard during a guard reaction drops to idle at
        // once instead of waiting for the clip's end callback.
        switch (CurMontionState)
        {
            case MontionState.GuardResponse:
                {
                    if (!_inputCommond.CommondGuardIsVisble)
                    {
                        PlayIdle();
                    }
                    break;
                }
        }
    }
    /// <summary>
    /// Most clips end here; closing the triggers again keeps a glove from staying live when a punch
    /// is cut short, and the 0.2 replaces the base class's 0.25.
    /// </summary>
    public override void PlayIdle()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.Idle, 0.2F, 0);
        CurMontionState = MontionState.Idle;
    }

    /// <summary>
    /// Plays idle but marks the state CloseFist, so code checking for Idle does not see the boxer
    /// as idle until that clip ends and its PlayIdle callback sets Idle.
    /// </summary>
    public void BeGuardSucceBackIdle() {

        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.Idle, 0.3F, 0,PlayIdle);
        CurMontionState = MontionState.CloseFist;
    }

    public override void PlayMoveFoward()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        // Movement counts as Idle, and the end callback returns to the idle clip when the step
        // finishes.
        CurMontionState = MontionState.Idle;
        _animControl.PlayAnimation(AnimationType.MoveForward, 0.2F, 0,PlayIdle);
    }

    public override void PlayMoveBehind()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        CurMontionState = MontionState.Idle;
        _animControl.PlayAnimation(AnimationType.MoveBehind, 0.2F, 0,PlayIdle);
    }

    public override void PlayMoveLeft()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        CurMontionState = MontionState.Idle;
        _animControl.PlayAnimation(AnimationType.MoveLeft, 0.2F, 0,PlayIdle);
    }

    public override void PlayMoveRight()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        CurMontionState = MontionState.Idle;
        _animControl.PlayAnimation(AnimationType.MoveRigth, 0.2F, 0,PlayIdle);
    }

    public override void PlayWeakIdle()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        // Closes triggers, then defers to the base clip, which has no end callback and does not
        // touch CurMontionState.
        base.PlayWeakIdle();
    }

    /// <summary>
    /// Trace for a Normal-speed boxer: at 0 the clip runs at PunchReadySpeed; at 0.3 it switches to
    /// speed 1 and the left glove trigger opens; at 0.7 the trigger closes and the state becomes
    /// CloseFist; at the end PlayIdle sets Idle. A Weak boxer runs at 0.5, then 0.7.
    /// </summary>
    public override void PlayCrossLeft()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        AnimationPlayEvent[] animationPlayEvent = new AnimationPlayEvent[3];
        AnimationPlayEvent event1 = new AnimationPlayEvent();
        event1.SetEvent(0F, ()=>{SetPunchReadyAnimSpeed(AnimationType.CrossLeft);});
       
        AnimationPlayEvent event2 = new AnimationPlayEvent();
        event2.SetEvent(0.3F, () => { SetPunchAnimSpeed(AnimationType.CrossLeft);
            _boxerHitBoxs.SetLeftTriggerVisble(true); });

        AnimationPlayEvent event3 = new AnimationPlayEvent();
        event3.SetEvent(0.7F, () => { CurMontionState = MontionState.CloseFist;
            _boxerHitBoxs.SetLeftTriggerVisble(false); });

        animationPlayEvent[0] = event1;
        animationPlayEvent[1] = event2;
        animationPlayEvent[2] = event3;

        //动画控制器方法,不进行恒速对动画时间的伸缩变化
        AnimControl.PlayAnimation(AnimationType.CrossLeft, 0.2F,0,animationPlayEvent,PlayIdle);
       
        // Attack lasts from here until the 0.7 event switches it to CloseFist.
        CurMontionState = MontionState.Attack;
        CurAttackType = AttackType.CrossLeft;
        //体力系统，消耗值与具体拳丁的性能挂钩
        BelongBoxerState.DeductStamina(AttackType.CrossLeft);
    }

    /// <summary>
    /// Same timing as CrossLeft, but with the right glove trigger.
    /// </summary>
    public override void PlayCrossRight()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        AnimationPlayEvent[] animationPlayEvent = new AnimationPlayEvent[3];
        AnimationPlayEvent event1 = new AnimationPlayEvent();
        event1.SetEvent(0F, () => {SetPunchReadyAnimSpeed(AnimationType.CrossRight);});

        AnimationPlayEvent event2 = new AnimationPlayEvent();
        event2.SetEvent(0.3F, () => { SetPunchAnimSpeed(AnimationType.CrossRight);
            _boxerHitBoxs.SetRightTriggerVisble(true); });

        AnimationPlayEvent event3 = new AnimationPlayEvent();
        event3.SetEvent(0.7F, () => { CurMontionState = MontionState.CloseFist;
            _boxerHitBoxs.SetRightTriggerVisble(false); });

        animationPlayEvent[0] = event1;
        animationPlayEvent[1] = event2;
        animationPlayEvent[2] = event3;

        AnimControl.PlayAnimation(AnimationType.CrossRight, 0.2F,0,animationPlayEvent,PlayIdle);
        CurMontionState = MontionState.Attack;
        CurAttackType = AttackType.CrossRight;

        BelongBoxerState.DeductStamina(AttackType.CrossRight);
    }

    /// <summary>
    /// Hooks open the trigger at 0.3 and close it at 0.6, a shorter live window than the cross.
    /// </summary>
    public override void PlayHookLeft()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        AnimationPlayEvent[] animationPlayEvent = new AnimationPlayEvent[3];
        AnimationPlayEvent event1 = new AnimationPlayEvent();
        event1.SetEvent(0F, () => {SetPunchReadyAnimSpeed(AnimationType.HookLeft);});

        AnimationPlayEvent event2 = new AnimationPlayEvent();
        event2.SetEvent(0.3F, () => {SetPunchAnimSpeed(AnimationType.HookLeft);
            _boxerHitBoxs.SetLeftTriggerVisble(true); });

        AnimationPlayEvent event3 = new AnimationPlayEvent();
        event3.SetEvent(0.6F, () => { CurMontionState = MontionState.CloseFist;
            _boxerHitBoxs.SetLeftTriggerVisble(false); });

        animationPlayEvent[0] = event1;
        animationPlayEvent[1] = event2;
        animationPlayEvent[2] = event3;

        AnimControl.PlayAnimation(AnimationType.HookLeft, 0.2F,0,animationPlayEvent,PlayIdle);
        CurMontionState = MontionState.Attack;
        CurAttackType = AttackType.HookLeft;

        BelongBoxerState.DeductStamina(AttackType.HookLeft);
    }
    /// <summary>
    /// Earlier window than the left hook: the trigger is live from 0.25 to 0.55.
    /// </summary>
    public override void PlayHookRight()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        AnimationPlayEvent[] animationPlayEvent = new AnimationPlayEvent[3];
        AnimationPlayEvent event1 = new AnimationPlayEvent();
        event1.SetEvent(0F, () => {SetPunchReadyAnimSpeed(AnimationType.HookRight);});

        AnimationPlayEvent event2 = new AnimationPlayEvent();
        event2.SetEvent(0.25F, () => {SetPunchAnimSpeed(AnimationType.HookRight);
            _boxerHitBoxs.SetRightTriggerVisble(true); });

        AnimationPlayEvent event3 = new AnimationPlayEvent();
        event3.SetEvent(0.55f, () => { CurMontionState = MontionState.CloseFist;
            _boxerHitBoxs.SetRightTriggerVisble(false); });

        animationPlayEvent[0] = event1;
        animationPlayEvent[1] = event2;
        animationPlayEvent[2] = event3;

        AnimControl.PlayAnimation(AnimationType.HookRight, 0.2F,0,animationPlayEvent,PlayIdle);
        CurMontionState = MontionState.Attack;
        CurAttackType = AttackType.HookRight;

        BelongBoxerState.DeductStamina(AttackType.HookRight);
    }

    /// <summary>
    /// Trigger live from 0.3 to 0.55.
    /// </summary>
    public override void PlayUpHookLeft()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        AnimationPlayEvent[] animationPlayEvent = new AnimationPlayEvent[3];
        AnimationPlayEvent event1 = new AnimationPlayEvent();
        event1.SetEvent(0F, () => {SetPunchReadyAnimSpeed(AnimationType.UpHookLeft);});

        AnimationPlayEvent event2 = new AnimationPlayEvent();
        event2.SetEvent(0.3f, () => {SetPunchAnimSpeed(AnimationType.UpHookLeft);
            _boxerHitBoxs.SetLeftTriggerVisble(true); });

        AnimationPlayEvent event3 = new AnimationPlayEvent();
        event3.SetEvent(0.55F, () => { CurMontionState = MontionState.CloseFist;
            _boxerHitBoxs.SetLeftTriggerVisble(false); });

        animationPlayEvent[0] = event1;
        animationPlayEvent[1] = event2;
        animationPlayEvent[2] = event3;

        AnimControl.PlayAnimation(AnimationType.UpHookLeft, 0.2F,0,animationPlayEvent,PlayIdle);
        CurMontionState = MontionState.Attack;
        CurAttackType = AttackType.UpHookLeft;

        BelongBoxerState.DeductStamina(AttackType.UpHookLeft);
    }
    /// <summary>
    /// Trigger live from 0.23 to 0.6, the earliest opening of the punches.
    /// </summary>
    public override void PlayUpHookRight()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        AnimationPlayEvent[] animationPlayEvent = new AnimationPlayEvent[3];
        AnimationPlayEvent event1 = new AnimationPlayEvent();
        event1.SetEvent(0F, () => {SetPunchReadyAnimSpeed(AnimationType.UpHookRight);});

        AnimationPlayEvent event2 = new AnimationPlayEvent();
        event2.SetEvent(0.23F, () => {SetPunchAnimSpeed(AnimationType.UpHookRight);
            _boxerHitBoxs.SetRightTriggerVisble(true); });

        AnimationPlayEvent event3 = new AnimationPlayEvent();
        event3.SetEvent(0.6f, () => { CurMontionState = MontionState.CloseFist;
            _boxerHitBoxs.SetRightTriggerVisble(false); });

        animationPlayEvent[0] = event1;
        animationPlayEvent[1] = event2;
        animationPlayEvent[2] = event3;

        AnimControl.PlayAnimation(AnimationType.UpHookRight, 0.2F,0,animationPlayEvent,PlayIdle);
        CurMontionState = MontionState.Attack;
        CurAttackType = AttackType.UpHookRight;

        BelongBoxerState.DeductStamina(AttackType.UpHookRight);
    }

    /// <summary>
    /// Guard has no end callback, so it holds until another Play call replaces it.
    /// </summary>
    public override void PlayGuard()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.Guard, 0.1F, 0);
        CurMontionState = MontionState.Guard;
    }

    public override void PlayIdleToGuard()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        // The state is Guard from the start of the raise, and PlayGuard takes over when the
        // transition ends.
        _animControl.PlayAnimation(AnimationType.IdleToGuard, 0.1F, 0.2F, PlayGuard);
        CurMontionState = MontionState.Guard;
    }

    public override void PlayGuardToIdle()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        AnimationPlayEvent[] animationPlayEvent = new AnimationPlayEvent[1];
        AnimationPlayEvent event1 = new AnimationPlayEvent();
        // The state stays Guard for most of the lowering and becomes Idle only at the 0.8 mark,
        // before PlayIdle runs at the end.
        event1.SetEvent(0.8f, () => { CurMontionState = MontionState.Idle; });
        animationPlayEvent[0] = event1;
        _animControl.PlayAnimation(AnimationType.GuardToIdle, 0.5F, 0.4F, animationPlayEvent, PlayIdle);
        CurMontionState = MontionState.Guard;
    }

    public override void PlayGuardLeft()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        // GuardResponse is the state Update watches; the end callback then decides between staying
        // in guard and idling.
        _animControl.PlayAnimation(AnimationType.GuardLeft, 0.2F, 0, AfterGuardResponseCallBack);
        CurMontionState = MontionState.GuardResponse;
    }

    public override void PlayGuardRight()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.GuardRight, 0.2F, 0, AfterGuardResponseCallBack);
        CurMontionState = MontionState.GuardResponse;
    }

    public override void PlayGuardHead()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.GuardHead, 0F, 0.1F, AfterGuardResponseCallBack);
        CurMontionState = MontionState.GuardResponse;
    }

    /// <summary>
    /// 防守反击后的结束回调
    /// </summary>
    private void AfterGuardResponseCallBack() {
        // Checking the input at clip end lets a held guard flow straight back into the guard loop
        // instead of the idle pose.
        if (_inputCommond.CommondGuardIsVisble)
        {
            PlayGuard();
        }
        else {
            PlayIdle();
        }
    }

    public override void PlayHitFront()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        AnimationPlayEvent[] animationPlayEvent = new AnimationPlayEvent[1];
        AnimationPlayEvent event1 = new AnimationPlayEvent();
        // The Hit state lasts until the 0.9 mark, so for the last part of the reaction the boxer
        // already counts as Idle before the end callback plays the idle clip.
        event1.SetEvent(0.9f, () => { CurMontionState = MontionState.Idle; });
        animationPlayEvent[0] = event1;
        _animControl.PlayAnimation(AnimationType.HitFront, 0.05F, 0.3F, animationPlayEvent, PlayIdle);
        CurMontionState = MontionState.Hit;
    }

    public override void PlayHitLeft()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        AnimationPlayEvent[] animationPlayEvent = new AnimationPlayEvent[1];
        AnimationPlayEvent event1 = new AnimationPlayEvent();
        event1.SetEvent(0.9f, () => { CurMontionState = MontionState.Idle; });
        animationPlayEvent[0] = event1;
        _animControl.PlayAnimation(AnimationType.HitLeft, 0.05F, 0.3F, animationPlayEvent, PlayIdle);
        CurMontionState = MontionState.Hit;
    }

    public override void PlayHitRight()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        AnimationPlayEvent[] animationPlayEvent = new AnimationPlayEvent[1];
        AnimationPlayEvent event1 = new AnimationPlayEvent();
        event1.SetEvent(0.9f, () => { CurMontionState = MontionState.Idle; });
        animationPlayEvent[0] = event1;
        _animControl.PlayAnimation(AnimationType.HitRight, 0.05F, 0.3F, animationPlayEvent, PlayIdle);
        CurMontionState = MontionState.Hit;
    }

    public override void PlayDodge()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        AnimationPlayEvent[] animationPlayEvent = new AnimationPlayEvent[1];
        AnimationPlayEvent event1 = new AnimationPlayEvent();
        // PlayIdle is called here at 0.9 as well as being passed as the end callback.
        event1.SetEvent(0.9f, () => { CurMontionState = MontionState.Idle; PlayIdle(); });
        animationPlayEvent[0] = event1;
        _animControl.PlayAnimation(AnimationType.Dodge, 0.05F, 0, animationPlayEvent, PlayIdle);
        CurMontionState = MontionState.Dodge;
        // The plain dodge is charged stamina by motion state rather than by attack type; the
        // directional dodges below charge none.
        BelongBoxerState.DeductStamina(MontionState.Dodge);
    }

    public override void PlayDodgeBehind(float normalizeTime = 0)
    {
        // LookBattleBoxer runs before the clip starts, and normalizeTime is passed to
        // PlayAnimation rather than set beforehand as in the base class.
        _boxerStalemate.LookBattleBoxer();
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.DodgeBehind, 0.05F, normalizeTime, PlayIdle);
        // DodgeResponse has no timed event, so it holds until PlayIdle at the end.
        CurMontionState = MontionState.DodgeResponse;
    }

    public override void PlayDodgeLeft(float normalizeTime = 0)
    {
        _boxerStalemate.LookBattleBoxer();
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.DodgeLeft, 0.05F, normalizeTime, PlayIdle);
        CurMontionState = MontionState.DodgeResponse;
    }

    public override void PlayDodgeRight(float normalizeTime = 0)
    {
        _boxerStalemate.LookBattleBoxer();
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.DodgeRight, 0.05F, normalizeTime, PlayIdle);
        CurMontionState = MontionState.DodgeResponse;
    }

    public override void PlayDodgeSquats(float normalizeTime = 0)
    {
        _boxerStalemate.LookBattleBoxer();
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.DodgeSquats, 0.05F, normalizeTime, PlayIdle);
        CurMontionState = MontionState.DodgeResponse;
    }

    /// <summary>
    /// KO clips neither change CurMontionState nor schedule a return to idle.
    /// </summary>
    public override void PlayKOCross()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.KOCross, 0.1F, 0);
    }

    public override void PlayKOHookLeft()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.KOHookLeft, 0.1F, 0);
    }

    public override void PlayKOHookRight()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.KOHookRight, 0.1F, 0);
    }

    public override void PlayWin()
    {
        _boxerHitBoxs.CloseAllHitTrigger();
        _animControl.PlayAnimation(AnimationType.Win, 0.1F, 0);
    }

    public void SetAnimSpeed(AnimationType animType, float speed)
    {
        _animControl.SetAnimSpeed(animType, speed);
    }

    public void SetAnimNormalizedTime(AnimationType animType, float normailedTime)
    {
        _animControl.SetAnimNormalizedTime(animType, normailedTime);
    }

    /// <summary>
    /// Speed 1 for Normal and 0.7 for Weak; any other PunchSpeedType leaves the clip's speed
    /// unchanged.
    /// </summary>
    public void SetPunchAnimSpeed(AnimationType animType)
    {
        switch (BelongBoxerState.PunchSpeedType)
        {
            case PunchSpeedType.Normal: SetAnimSpeed(animType, 1); break;
            case PunchSpeedType.Weak: SetAnimSpeed(animType, 0.7F); break;
        }
    }

    /// <summary>
    /// Reads the Unity AnimationState that AnimationControl keeps for this clip type.
    /// </summary>
    public AnimationState GetAnimState(AnimationType animType) {
        return _animControl.GetAnimationData(animType).AnimState;
    }

    /// <summary>
    /// The wind-up speed comes from the boxer's PunchReadySpeed when Normal and is a fixed 0.5 when
    /// Weak; other values leave the speed as is. SetPunchAnimSpeed later replaces it at the punch
    /// event.
    /// </summary>
    public void SetPunchReadyAnimSpeed(AnimationType animType)
    {
        switch (BelongBoxerState.PunchSpeedType)
        {
            case PunchSpeedType.Normal: SetAnimSpeed(animType, BelongBoxerState.PunchReadySpeed); break;
            case PunchSpeedType.Weak: SetAnimSpeed(animType, 0.5f); break;
        }
    }
}
