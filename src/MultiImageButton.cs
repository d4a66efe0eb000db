/*
 * Button that tints every Graphic under it, not only its target graphic. On each selection state
 * change it picks the matching color from the button's color block and scales it by the color
 * multiplier. It then cross-fades all cached child graphics to that color.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MultiImageButton : Button
{
    // Array with all the sprites, instead use the Graphic.
    private UnityEngine.UI.Graphic[] m_graphics;

    protected UnityEngine.UI.Graphic[] Graphics
    {
        get
        {
            // Graphics are collected once, on first access, including any on this GameObject;
            // graphics added under the button later are not tinted.
            if (m_graphics == null)
            {
                m_graphics = transform.GetComponentsInChildren<UnityEngine.UI.Graphic>();
            }

            return m_graphics;
        }
    }

    protected override void DoStateTransition(SelectionState state, bool instant)
    {
        //Colour shading on a child's particular image is determined here.
        Color color;
        switch (state)
        {
            case SelectionState.Normal:
                color = this.colors.normalColor;
                break;
            case SelectionState.Highlighted:
                color = this.colors.highlightedColor;
                break;
            case SelectionState.Pressed:
                color = this.colors.pressedColor;
                break;
            case SelectionState.Disabled:
                color = this.colors.disabledColor;
                break;
            // A state not listed above tints black.
            default:
                color = Color.black;
                break;
        }

        // While the button is inactive in the hierarchy, state changes leave the colors untouched.
        if (gameObject.activeInHierarchy)
        {
            switch (transition)
            {
                case (Selectable.Transition.ColorTint):
                    ColorTween(color * this.colors.colorMultiplier, instant);
                    break;
                // Every transition mode other than ColorTint, including sprite swap and animation,
                // throws here.
                case (Selectable.Transition.None):
                default:
                    throw new System.NotSupportedException();
            }
        }
    }

    private void ColorTween(Color targetColor, bool instant)
    {
        // Without a target graphic nothing is tinted, even though the tint is applied to the child
        // graphics.
        if (targetGraphic == null)
        {
            return;
        }

        foreach (var graphic in Graphics)
        {
            // An instant change uses a zero duration; otherwise the fade lasts the color block's
            // fadeDuration, ignores time scale and includes alpha.
            graphic.CrossFadeColor(targetColor, instant ? 0f : this.colors.fadeDuration, true, true);
        }
    }
}
