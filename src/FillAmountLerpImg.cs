/*
 * Eases an Image's fillAmount toward a target value, moving a share of the remaining distance on
 * each Update call, which its owner must make once per frame. OpenLerp sets or changes the target,
 * CloseLerp stops the movement, and the optional delay applies only when a lerp starts from the
 * stopped state.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 进度条缓动：打开后 fillAmount 以 lerpSpeed 缓动到目标值；needDelay 时先停留片刻再缓动
/// </summary>
public class FillAmountLerpImg
{
    private const float DELAY_TIME = 0.5f;

    /// <summary>
    /// The image whose fillAmount is written. It is read back on every frame as the start point of
    /// the next step.
    /// </summary>
    private Image _img;
    private float _lerpSpeed;
    private bool _needDelay;
    private bool _isLerp;
    private float _targetFillAmount;
    private float _curDelayTime;

    public FillAmountLerpImg(Image img, float lerpSpeed, bool needDelay)
    {
        _img = img;
        _lerpSpeed = lerpSpeed;
        _needDelay = needDelay;
    }

    /// <summary>
    /// Calling this while a lerp is already running only moves the target. The delay is not
    /// restarted, so a bar that is already moving keeps going without a pause.
    /// </summary>
    public void OpenLerp(float targetFillAmount)
    {
        _targetFillAmount = targetFillAmount;
        if (!_isLerp)
        {
            _isLerp = true;
            _curDelayTime = _needDelay ? DELAY_TIME : 0;
        }
    }

    public void CloseLerp()
    {
        // Leaves fillAmount wherever it is now. The next OpenLerp starts from that value, after
        // the delay again if needDelay was set.
        _isLerp = false;
    }

    public void Update()
    {
        if (!_isLerp)
        {
            return;
        }
        if (_curDelayTime > 0)
        {
            // The frame on which the countdown crosses zero still returns, so movement starts one
            // frame later.
            _curDelayTime -= Time.deltaTime;
            return;
        }
        // The step uses t = lerpSpeed * deltaTime, so the bar moves fast at first and slows as it
        // nears the target, and it never stops by itself. For example, from 0 toward 1 with speed
        // 5 at 0.02 s per frame, t is 0.1, giving 0.1 and then 0.19. Mathf.Lerp clamps t at 1, so
        // a large speed or a long frame snaps straight to the target.
        _img.fillAmount = Mathf.Lerp(_img.fillAmount, _targetFillAmount, _lerpSpeed * Time.deltaTime);
    }
}
