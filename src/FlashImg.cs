/*
 * Makes any UI Graphic, such as an Image or a Text, blink by swapping its color between a normal
 * and a flash color every flashTime seconds while open. The owner must call Update each frame.
 * CloseFlash resets the timer and the phase, so the next OpenFlash begins again with the flash
 * color.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 图片（或文字）闪烁：打开后每隔 flashTime 秒在两种颜色间切换，关闭后恢复普通颜色
/// </summary>
public class FlashImg
{
    /// <summary>
    /// Typed as Graphic so that the subclass can pass in a Text.
    /// </summary>
    private Graphic _img;
    private Color _colorNormal;
    private Color _colorFlash;
    private float _flashTime;
    private float _curTime;
    private bool _isFlash;
    private bool _isFlashColor;

    public FlashImg(Graphic img, Color colorNormal, Color colorFlash, float flashTime)
    {
        _img = img;
        _colorNormal = colorNormal;
        _colorFlash = colorFlash;
        _flashTime = flashTime;
    }

    public void OpenFlash()
    {
        // Does not change the color at once, so the first switch to the flash color comes
        // flashTime seconds after opening.
        _isFlash = true;
    }

    public void CloseFlash()
    {
        // Does nothing when not flashing, so a manual color set on a closed graphic is not
        // overwritten.
        if (_isFlash)
        {
            _isFlash = false;
            _curTime = 0;
            _isFlashColor = false;
            _img.color = _colorNormal;
        }
    }

    public void Update()
    {
        if (!_isFlash)
        {
            return;
        }
        _curTime += Time.deltaTime;
        if (_curTime >= _flashTime)
        {
            // Leftover time is dropped rather than carried over. With flashTime 0.5 and 0.3-second
            // frames, the switches come at 0.6 s and 1.2 s. A flashTime of zero or less switches
            // on every frame.
            _curTime = 0;
            _isFlashColor = !_isFlashColor;
            _img.color = _isFlashColor ? _colorFlash : _colorNormal;
        }
    }
}
