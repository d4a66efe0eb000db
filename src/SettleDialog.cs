/*
 * Settlement dialog whose overrides each just call the BaseDialog version, so it adds no behavior
 * of its own.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

/// <summary>
/// 结算界面
/// </summary>
public class SettleDialog : BaseDialog<SettleDialog>
{
    public override void Init()
    {
        base.Init();
    }
    public override void Show()
    {
        base.Show();
    }
    public override void Hide()
    {
        base.Hide();
    }
    public override void AfterShow()
    {
        base.AfterShow();
    }
    public override void AfterHide()
    {
        base.AfterHide();
    }
    public override void SetHierarchy(bool isLast, int index = 0)
    {
        // isLast and index pass straight through; index defaults to 0.
        base.SetHierarchy(isLast, index);
    }


}
