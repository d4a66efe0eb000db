/*
 * Turns EasyTouch gestures into commands queued on the InputCommond given to Init. One-finger taps
 * throw a cross on the tapped screen half, sideways swipes throw mirrored hooks, and an up swipe
 * throws an up-hook on the half where it began. A down swipe dodges, and a two-finger hold keeps
 * the guard open. Handlers stay attached to the static EasyTouch events while the component is
 * enabled.
 */
using UnityEngine;


/// <summary>
/// 装载了手势脚本的拳手
/// </summary>
public class EasyTouchControlBoxer : MonoBehaviour {
    public float ScreenHeight;
    public float ScreenWidth;
    public float HalfScreenWidth;
    public InputCommond InputComm; //指令管理器，给予拳手指令用

    /// <summary>
    /// Screen size is read once here, so a later resolution or orientation change leaves the
    /// left/right split at the old midpoint.
    /// </summary>
    void Awake() {
        ScreenHeight = Screen.height;
        ScreenWidth = Screen.width;
        HalfScreenWidth = ScreenWidth * 0.5f;
    }

    /// <summary>
    /// Must run before the first gesture, because every handler calls InputComm without a null
    /// check.
    /// </summary>
    public void Init( InputCommond playerInputCommond ) {
        InputComm = playerInputCommond;
    }

    //绑定手势事件响应方法
    void OnEnable() {
        // The events are static; each addition here is undone in OnDisable, and OnDestroy repeats
        // the removals, which is harmless because removing an absent handler does nothing.
        EasyTouch.On_SimpleTap += SimpleTapLogic;
        EasyTouch.On_SwipeEnd += SwipEndLogic;
        EasyTouch.On_TouchDown2Fingers += TouchDown2FingersLogic;
        EasyTouch.On_TouchUp2Fingers += TouchUp2FingersLogic;
        EasyTouch.On_TouchUp += TouchUpLogic;
        EasyTouch.On_DoubleTap += SimpleTapLogic;
    }


    private void TouchUpLogic( Gesture gesture ) {
        //专门作用与挡拳的手指离开时执行的逻辑
        if ( gesture.touchCount > 1 && InputComm.CommondGuardIsVisble ) {
            InputComm.AddInputCommond( CommondType.GuardClose );
        }
    }

    private void TouchDown2FingersLogic( Gesture gesture ) {
        // The IsInGuard checks here and below stop a second GuardOpen or GuardClose for a guard
        // already in that state.
        if ( !InputComm.IsInGuard ) {
            InputComm.AddInputCommond( CommondType.GuardOpen );
        }
    }

    private void TouchUp2FingersLogic( Gesture gesture ) {
        if ( InputComm.IsInGuard ) {
            InputComm.AddInputCommond( CommondType.GuardClose );
        }
    }

    private void SwipEndLogic( Gesture gesture ) {
        switch ( gesture.swipe ) {
            case EasyTouch.SwipeType.Left:
                InputComm.AddInputCommond( CommondType.HookRight );
                break;
            case EasyTouch.SwipeType.Right:
                InputComm.AddInputCommond( CommondType.HookLeft );
                break;
            case EasyTouch.SwipeType.Up:
                if ( gesture.startPosition.x <= HalfScreenWidth ) {
                    InputComm.AddInputCommond( CommondType.UpHookLeft );
                } else {
                    InputComm.AddInputCommond( CommondType.UpHookRight );
                }
                break;
            case EasyTouch.SwipeType.Down:
                InputComm.AddInputCommond( CommondType.Dodge );
                break;
            default:
                break;
        }
    }

    private void SimpleTapLogic( Gesture gesture ) {
        if ( gesture.touchCount > 1 ) {
            return;
        }
        // Example: on a 1080-pixel-wide screen HalfScreenWidth is 540, so a tap at x = 540 gives
        // CrossLeft and x = 541 gives CrossRight.
        if ( gesture.position.x <= HalfScreenWidth ) {
            InputComm.AddInputCommond( CommondType.CrossLeft );
        } else {
            InputComm.AddInputCommond( CommondType.CrossRight );
        }
    }

    //拆除当前拳手绑定的所有方法：对象不可用时只能拆除而不能使用绑定方法
    void OnDisable() {
        EasyTouch.On_SimpleTap -= SimpleTapLogic;
        EasyTouch.On_SwipeEnd -= SwipEndLogic;
        EasyTouch.On_TouchDown2Fingers -= TouchDown2FingersLogic;
        EasyTouch.On_TouchUp2Fingers -= TouchUp2FingersLogic;
        EasyTouch.On_TouchUp -= TouchUpLogic;
        EasyTouch.On_DoubleTap -= SimpleTapLogic;
    }
    void OnDestroy() {
        EasyTouch.On_SimpleTap -= SimpleTapLogic;
        EasyTouch.On_SwipeEnd -= SwipEndLogic;
        EasyTouch.On_TouchDown2Fingers -= TouchDown2FingersLogic;
        EasyTouch.On_TouchUp2Fingers -= TouchUp2FingersLogic;
        EasyTouch.On_TouchUp -= TouchUpLogic;
        EasyTouch.On_DoubleTap -= SimpleTapLogic;
    }
}
