/*
 * Spotlight that turns towards a knockout point. OpenFocusLight shows the light and fixes the
 * target rotation from the light's position at that moment. Update then eases the rotation towards
 * it for up to five seconds and stops.
 */
using UnityEngine;

public class KoSpotLight : MonoBehaviour {

    /// <summary>
    /// 聚焦旋转差值时间
    /// </summary>
    private const float FOCUS_LERP_TIME = 5;
    /// <summary>
    /// 聚焦旋转当前差值时间
    /// </summary>
    private float _curFocusLerpTime=0;

    /// <summary>
    /// 聚焦位置
    /// </summary>
    private Vector3 _focusPos;
    /// <summary>
    /// 是否开启聚焦模式
    /// </summary>
    private bool _isOpenFocus;
    /// <summary>
    /// 旋转
    /// </summary>
    private Quaternion _lookRotation;

    private void Awake()
    {
        _isOpenFocus = false;
    }
    private void Update()
    {
        if (!_isOpenFocus)
            return;

        _curFocusLerpTime += Time.deltaTime;
        // Each frame lerps from the current rotation, so progress compounds. After 1 s t is 0.2;
        // at 5 s t reaches 1 and the rotation lands exactly on the target.
        float t = _curFocusLerpTime / FOCUS_LERP_TIME;
        if (t >= 1)
        {
            t = 1;
        }
        transform.rotation = Quaternion.Lerp(transform.rotation, _lookRotation, t);
        if (t >= 1)
        {
            _isOpenFocus = false;
        }
    }

    public void OpenFocusLight(Vector3 pos)
    {
        _focusPos = pos;
        gameObject.SetActive(true);
        _isOpenFocus = true;
        _curFocusLerpTime = 0;
        _lookRotation = Quaternion.LookRotation(_focusPos - transform.position);
    }

    public void CloseFocusLight()
    {
        gameObject.SetActive(false);
    }



}
