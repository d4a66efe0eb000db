/*
 * Forwards Unity's OnApplicationFocus to a single registered handler. BuildBind reuses or adds the
 * component, OpeFocusCheck replaces any earlier handler, and CloseFocusCheck clears it so later
 * focus changes are ignored.
 */
using UnityEngine;

/// <summary>
/// 检测应用是否获得焦点，打开检测后焦点改变时回调
/// </summary>
public class CheckAppliactionFocus : MonoBehaviour
{
    public delegate void OnFocusHandle(bool hasFocus);

    private OnFocusHandle _onFocusHandle;

    public static CheckAppliactionFocus BuildBind(GameObject go)
    {
        CheckAppliactionFocus check = go.GetComponent<CheckAppliactionFocus>();
        if (check == null)
        {
            check = go.AddComponent<CheckAppliactionFocus>();
        }
        return check;
    }

    public void OpeFocusCheck(OnFocusHandle handle)
    {
        _onFocusHandle = handle;
    }

    public void CloseFocusCheck()
    {
        _onFocusHandle = null;
    }

    private void OnApplicationFocus(bool hasFocus)
    {
        if (_onFocusHandle != null)
        {
            _onFocusHandle(hasFocus);
        }
    }
}
