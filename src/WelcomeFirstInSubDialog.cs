/*
 * First welcome step. Init finds the title, description and next button. AfterShow hides the video
 * icon and fills the localized texts. The next button plays a click sound and tells WelcomeDialog
 * to hide this step.
 */
using UnityEngine;
using UnityEngine.UI;

public class WelcomeFirstInSubDialog : BaseSubDialog
{
    private Text _txtTitle;
    private Text _txtDes;
    private Text _txtBtnNext;
    private MultiImageButton _btnNext;

    public override void BindSubDialog(GameObject panelGo)
    {
        base.BindSubDialog(panelGo);
    }

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Content/TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("Content/TxtDes").GetComponent<Text>();
        _txtBtnNext = PanelTran.Find("Content/BtnNext/TxtBtn").GetComponent<Text>();
        _btnNext = PanelTran.Find("Content/BtnNext").GetComponent<MultiImageButton>();

        _btnNext.onClick.AddListener(() => { OnMultBtnClick(_btnNext); });
    }

    public override void CanvasShowLogic()
    {
    }

    public override void CanvasHideLogic()
    {
        // Stops input on this step once another dialog is on top.
        SetVisble(false);
    }

    public override void AfterShow()
    {
        //在引导界面（WelcomeDialog）关闭他App看视频的图标
        Adunion4Unity.Instance.HiddenVideoIcon();

        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtTitle.text = LanguageManager.Instance.GetValue(1006001);
        string des = LanguageManager.Instance.GetValue(1006002);
        // Logs the raw localized description on every show.
        Debug.Log("+++ WelcomeFirstInSubDialog.AfterShow._txtDes== " + des);
        // Every occurrence of "WBC" in the localized description is replaced before display.
        _txtDes.text = des.Replace("WBC", "Mega Punch");
        _txtBtnNext.text = LanguageManager.Instance.GetValue(1006003);
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    public void SetVisble(bool b)
    {
        // Only raycast blocking changes, so the panel stays drawn but ignores input when false.
        _canvasGroup.blocksRaycasts = b;
    }

    private void OnMultBtnClick(MultiImageButton btn)
    {
        if (btn == _btnNext)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Moving on is left to WelcomeDialog; this step only asks it to hide the welcome view.
            BaseDialog<WelcomeDialog>.Instance.HideWelcome();
        }
    }
}
