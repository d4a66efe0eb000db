/*
 * Shows a fill level by changing the width of an image's RectTransform. The constructor stores the
 * full width, SetFillAmount clamps a ratio to 0..1 and sets the width to that share of the full
 * width, and FillAmount reads the current width back as a ratio.
 */
using UnityEngine;
using UnityEngine.UI;

public class FilledHorizontalImgBar
{
    private RectTransform _rectTransform;
    private Image _img;
    private float _width;

    public FilledHorizontalImgBar(Image img, float width)
    {
        _rectTransform = img.rectTransform;
        _img = img;
        _width = width;
    }

    public Image Img
    {
        get
        {
            return _img;
        }
    }

    public RectTransform RectTransform
    {
        get
        {
            return _rectTransform;
        }
    }

    public float FillAmount
    {
        get
        {
            // The ratio is read back from sizeDelta, so a width of 50 against a full width of 200
            // gives 0.25.
            return _rectTransform.sizeDelta.x / _width;
        }
    }

    public void SetFillAmount(float per)
    {
        if (per > 1f)
        {
            per = 1f;
        }
        if (per < 0f)
        {
            per = 0f;
        }
        _rectTransform.sizeDelta = new Vector2(_width * per, _rectTransform.sizeDelta.y);
    }
}
