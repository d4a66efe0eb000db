/*
 * Buffers and executes one boxer's fight commands. AddInputCommond runs guard and dodge commands
 * at once, runs moves at once and also buffers them, and only buffers punches. FixedUpdate then
 * retries the buffered commands in order on each physics step until one is accepted. Each executor
 * checks the current motion state of BoxerAnimInFight and either starts an animation and returns
 * true or refuses; accepted commands raise OnDisposeCommondEvent. Buffered commands are dropped
 * after half a second, so a punch pressed during another action still starts if the boxer becomes
 * free in time.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class InputCommond : MonoBehaviour
{
    #region 指令事件
    /// <summary>
    /// 释放指令事件
    /// </summary>
    public delegate void OnDisposeCommond(CommondType commondType);
    /// <summary>
    /// 释放指令事件
    /// </summary>
    private event OnDisposeCommond _onDisposeCommond;
    /// <summary>
    /// 释放指令事件
    /// </summary>
    public event OnDisposeCommond OnDisposeCommondEvent
    {
        add
        {
            _onDisposeCommond += value;
        }
        remove
        {
            _onDisposeCommond -= value;
        }
    }
    #endregion

    /// <summary>
    /// 指令有效时间
    /// </summary>
    private const float COMMOND_LIFE_TIME = 0.5f;
    // 指令缓存
    public List<Commond> ListCommond = new List<Commond>();
    // 选手动作模块
    private BoxerAnimInFight _boxerAnimInFight;

    /// <summary>
    /// 指令可视状态，仅供表现层使用
    /// </summary>
    public bool CommondGuardIsVisble;
    /// <summary>
    /// 当前是否是反击中的攻击
    /// </summary>
    private bool _isDodgeAttack;
    /// <summary>
    /// Set by each punch executor: true only when the punch started from DodgeResponse.
    /// </summary>
    public bool IsDodgeAttack { get { return _isDodgeAttack; } }
    /// <summary>
    /// 是否可以发出指令
    /// </summary>
    private bool _isInit;
    /// <summary>
    /// 是否在格挡状态
    /// </summary>
    public bool IsInGuard
    {
        get
        {
            // Reads the animation data that is currently playing, not the motion state, and needs
            // Init to have found the animation module first.
            if (BoxerAnimControl.CurrentAnimData.AnimType == AnimationType.Guard)
                return true;
            return false;
        }
    }

    /// <summary>
    /// 当前播放的动画数据
    /// </summary>
    public AnimationControl BoxerAnimControl
    {
        get
        {
            return _boxerAnimInFight.AnimControl;
        }
    }
    public BoxerAnimInFight BoxerAnimInFight
    {
        get { return _boxerAnimInFight; }
    }


    /// <summary>
    /// 指令初始化
    /// </summary>
    public void Init()
    {
        _isDodgeAttack = false;
        // The animation module must sit on the same GameObject; every executor below reads its
        // motion state.
        _boxerAnimInFight = transform.GetComponent<BoxerAnimInFight>();
        // Opens the gate for FixedUpdate; before this, buffered commands neither run nor age.
        _isInit = true;
    }

    void FixedUpdate()
    {
        if (!_isInit) return;
        // 释放顺序指令
        for (int i = 0; i < ListCommond.Count; i++)
        {
            // Commands are tried oldest first and at most one executes per physics step; a refused
            // command stays in the buffer and is retried on the next step.
            if (CommondDispose(ListCommond[i].CommType))
            {
                List<Commond> tempListCommond = ListCommond.GetRange(i + 1, ListCommond.Count - 1 - i);
                // 间断后续指令
                ListCommond = tempListCommond;
                break;
            }
        }




        // 指令持续时间维护
        for (int i = ListCommond.Count - 1; i >= 0; i--)
        {
            // Ages every command, including ones added on this step. Walking backwards keeps
            // removals from skipping entries. With a 0.02 s fixed step a command survives roughly
            // 25 steps.
            ListCommond[i].LeftTime += Time.fixedDeltaTime;
            if (ListCommond[i].LeftTime > COMMOND_LIFE_TIME)
            {
                ListCommond.Remove(ListCommond[i]);
            }
        }
    }

    #region 指令功能

    public void SetGuardCommondVisble(bool b)
    {
        // Only a display flag: an accepted GuardOpen sets it true and every GuardClose attempt
        // sets it false.
        CommondGuardIsVisble = b;
    }

    public void AddInputCommond(CommondType commondType)
    {
        Commond comm = new Commond();
        comm.CommType = commondType;
        comm.LeftTime = 0;

        // Guard and dodge run at once and are not buffered, so a refusal loses them. Moves run at
        // once and are also buffered, so the buffered copy executes again on the next step.
        // Everything else, the punches, waits in the buffer for FixedUpdate.
        switch (commondType)
        {
            case CommondType.GuardOpen:
                CommondDispose(CommondType.GuardOpen);
                break;
            case CommondType.GuardClose:
                CommondDispose(CommondType.GuardClose);
                break;
            case CommondType.Dodge:
                CommondDispose(CommondType.Dodge);
                break;
            case CommondType.MoveForward:
            case CommondType.MoveBehind:
            case CommondType.MoveRight:
            case CommondType.MoveLeft:
                CommondDispose(commondType);
                ListCommond.Add(comm);
                break;
            default:
                ListCommond.Add(comm);
                break;
        }
    }

    public void ClearCommond()
    {
        ListCommond.Clear();
    }

    public bool CommondDispose(CommondType commtype)
    {
        bool isDispose = false;
        // Types with no case here leave isDispose false, so such a buffered command just ages out.
        switch (commtype)
        {
            case CommondType.CrossLeft:
                isDispose = DisposeCommondCrossLeft();
                break;
            case CommondType.CrossRight:
                isDispose = DisposeCommondCrossRight();
                break;
            case CommondType.HookLeft:
                isDispose = DisposeCommondHookLeft();
                break;
            case CommondType.HookRight:
                isDispose = DisposeCommondHookRight();
                break;
            case CommondType.UpHookLeft:
                isDispose = DisposeCommondUpHookLeft();
                break;
            case CommondType.UpHookRight:
                isDispose = DisposeCommondUpHookRight();
                break;
            case CommondType.Dodge:
                isDispose = DisposeCommondDodge();
                break;
            case CommondType.GuardOpen:
                isDispose = DisposeCommondGuardOpen();
                break;
            case CommondType.GuardClose:
                isDispose = DisposeCommondGuardClose();
                break;
            case CommondType.MoveForward:
            case CommondType.MoveBehind:
            case CommondType.MoveRight:
            case CommondType.MoveLeft:
                isDispose = DisposeCommondMove(commtype);
                break;

        }


        // Listeners hear only accepted commands, with the type that was accepted.
        if (isDispose && _onDisposeCommond != null)
        {
            _onDisposeCommond(commtype);
        }

        return isDispose;
    }

    public bool HaveCommond()
    {
        if (ListCommond.Count == 0)
            return false;

        return true;
    }
    #endregion

    #region 指令执行实现
    /// <summary>
    /// 执行左刺拳指令
    /// </summary>
    public bool DisposeCommondCrossLeft()
    {
        // Punches start only from Idle, Guard or DodgeResponse. While attacking, closing the fist,
        // reacting to a block, dodging or being hit, the punch is refused and stays buffered for a
        // retry. An accepted punch also counts towards the boxer's punch total.
        switch (_boxerAnimInFight.CurMontionState)
        {
            case MontionState.Idle:
            case MontionState.Guard:
            case MontionState.DodgeResponse:
                RefreshIsDodgeAttack(_boxerAnimInFight.CurMontionState);
                _boxerAnimInFight.PlayCrossLeft();
                ScoreCalculManager.Instance.AddPunchCount(_boxerAnimInFight.BelongBoxerState);
                return true;
            case MontionState.Attack:
            case MontionState.CloseFist:
            case MontionState.GuardResponse:
            case MontionState.Dodge:
            case MontionState.Hit:
            default:
                return false;
        }
    }

    /// <summary>
    /// 执行右刺拳指令
    /// </summary>
    public bool DisposeCommondCrossRight()
    {
        switch (_boxerAnimInFight.CurMontionState)
        {
            case MontionState.Idle:
            case MontionState.Guard:
            case MontionState.DodgeResponse:
                RefreshIsDodgeAttack(_boxerAnimInFight.CurMontionState);
                _boxerAnimInFight.PlayCrossRight();
                ScoreCalculManager.Instance.AddPunchCount(_boxerAnimInFight.BelongBoxerState);
                return true;
            case MontionState.Attack:
            case MontionState.CloseFist:
            case MontionState.GuardResponse:
            case MontionState.Dodge:
            case MontionState.Hit:
            default:
                return false;
        }
    }

    /// <summary>
    /// 执行左勾拳指令
    /// </summary>
    public bool DisposeCommondHookLeft()
    {
        switch (_boxerAnimInFight.CurMontionState)
        {
            case MontionState.Idle:
            case MontionState.Guard:
            case MontionState.DodgeResponse:
                RefreshIsDodgeAttack(_boxerAnimInFight.CurMontionState);
                _boxerAnimInFight.PlayHookLeft();
                ScoreCalculManager.Instance.AddPunchCount(_boxerAnimInFight.BelongBoxerState);
                return true;
            case MontionState.Attack:
            case MontionState.CloseFist:
            case MontionState.GuardResponse:
            case MontionState.Dodge:
            case MontionState.Hit:
            default:
                return false;
        }
    }

    /// <summary>
    /// 执行右勾拳指令
    /// </summary>
    public bool DisposeCommondHookRight()
    {

        switch (_boxerAnimInFight.CurMontionState)
        {
            case MontionState.Idle:
            case MontionState.Guard:
            case MontionState.DodgeResponse:
                RefreshIsDodgeAttack(_boxerAnimInFight.CurMontionState);
                _boxerAnimInFight.PlayHookRight();
                ScoreCalculManager.Instance.AddPunchCount(_boxerAnimInFight.BelongBoxerState);
                return true;
            case MontionState.Attack:
            case MontionState.CloseFist:
            case MontionState.GuardResponse:
            case MontionState.Dodge:
            case MontionState.Hit:
            default:
                return false;
        }
    }

    /// <summary>
    /// 执行左上勾拳指令
    /// </summary>
    public bool DisposeCommondUpHookLeft()
    {

        switch (_boxerAnimInFight.CurMontionState)
        {
            case MontionState.Idle:
            case MontionState.Guard:
            case MontionState.DodgeResponse:
                RefreshIsDodgeAttack(_boxerAnimInFight.CurMontionState);
                _boxerAnimInFight.PlayUpHookLeft();
                ScoreCalculManager.Instance.AddPunchCount(_boxerAnimInFight.BelongBoxerState);
                return true;
            case MontionState.Attack:
            case MontionState.CloseFist:
            case MontionState.GuardResponse:
            case MontionState.Dodge:
            case MontionState.Hit:
            default:
                return false;
        }
    }

    //右上勾拳指令
    public bool DisposeCommondUpHookRight()
    {
        switch (_boxerAnimInFight.CurMontionState)
        {
            case MontionState.Idle:
            case MontionState.Guard:
            case MontionState.DodgeResponse:
                RefreshIsDodgeAttack(_boxerAnimInFight.CurMontionState);
                _boxerAnimInFight.PlayUpHookRight();
                ScoreCalculManager.Instance.AddPunchCount(_boxerAnimInFight.BelongBoxerState);
                return true;
            case MontionState.Attack:
            case MontionState.CloseFist:
            case MontionState.GuardResponse:
            case MontionState.Dodge:
            case MontionState.Hit:
            default:
                return false;
        }
    }

    public bool DisposeCommondDodge()
    {
        // Dodging is allowed from Guard, CloseFist or Idle; any state not listed falls through to
        // false.
        switch (_boxerAnimInFight.CurMontionState)
        {
            case MontionState.Attack:
            case MontionState.GuardResponse:
            case MontionState.Dodge:
            case MontionState.DodgeResponse:
            case MontionState.Hit:
                return false;
            case MontionState.Guard:
            case MontionState.CloseFist:
            case MontionState.Idle:
                _boxerAnimInFight.PlayDodge();
                return true;
        }
        return false;
    }

    public bool DisposeCommondGuardOpen()
    {
        // Guard can only be raised from Idle. On success any buffered GuardOpen entries are purged
        // so they cannot replay, and the display flag is raised.
        switch (_boxerAnimInFight.CurMontionState)
        {
            case MontionState.Idle:
                _boxerAnimInFight.PlayGuard();
                RemoveInputComm(CommondType.GuardOpen);
                SetGuardCommondVisble(true);
                return true;
            case MontionState.Attack:
            case MontionState.CloseFist:
            case MontionState.Guard:
            case MontionState.GuardResponse:
            case MontionState.Dodge:
            case MontionState.Hit:
            default:
                return false;
        }
    }

    //释放关闭格挡指令
    public bool DisposeCommondGuardClose()
    {
        // Cleared before the state check, so the guard indicator turns off even when the state
        // refuses.
        SetGuardCommondVisble(false);
        switch (_boxerAnimInFight.CurMontionState)
        {
            // Only Guard needs an animation change. The other listed states need none and still
            // report success, so the event fires; unlisted states return false.
            case MontionState.Guard:
                _boxerAnimInFight.PlayIdle();
                RemoveInputComm(CommondType.GuardClose);
                return true;
            case MontionState.Idle:
            case MontionState.Attack:
            case MontionState.CloseFist:
            case MontionState.GuardResponse:
            case MontionState.Dodge:
            case MontionState.DodgeResponse:
            case MontionState.Hit:
                return true;
            default:
                return false;
        }
    }

    public bool DisposeCommondMove(CommondType commondType)
    {
        // Moves only play from Idle; in any other state nothing is started.
        switch (_boxerAnimInFight.CurMontionState)
        {
            case MontionState.Idle:
                switch (commondType)
                {
                    case CommondType.MoveBehind:
                        _boxerAnimInFight.PlayMoveBehind();
                        break;
                    case CommondType.MoveForward:
                        _boxerAnimInFight.PlayMoveFoward();
                        break;
                    case CommondType.MoveRight:
                        _boxerAnimInFight.PlayMoveRight();
                        break;
                    case CommondType.MoveLeft:
                        _boxerAnimInFight.PlayMoveLeft();
                        break;
                }

                return true;
        }

        // Refused in every other state, so a buffered move waits like a punch and the event does not fire.
        return false;
    }
    #endregion

    /// <summary>
    /// 根据状态刷新当前是否是反击中的攻击
    /// </summary>
    void RefreshIsDodgeAttack(MontionState state)
    {
        if (state == MontionState.DodgeResponse)
        {
            _isDodgeAttack = true;
        }
        else
        {
            _isDodgeAttack = false;
        }
    }

    void RemoveInputComm(CommondType commondType)
    {
        // Walks backwards so that removing an entry does not shift the ones still to be checked;
        // every entry of the type is removed.
        for (int i = ListCommond.Count - 1; i >= 0; i--)
        {
            if (commondType == ListCommond[i].CommType)
            {
                ListCommond.Remove(ListCommond[i]);
            }
        }
    }

    /// <summary>
    /// 清空所有指令
    /// </summary>
    public void RemoveAllInputComm()
    {
        // Same effect as ClearCommond.
        ListCommond.Clear();
    }
}
