/*
 * Lets a Text blink through FlashImg's Graphic color logic.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文字闪烁：同 FlashImg
/// </summary>
public class FlashTxt : FlashImg
{
    public FlashTxt(Text txt, Color colorNormal, Color colorFlash, float flashTime) : base(txt, colorNormal, colorFlash, flashTime)
    {
    }
}
