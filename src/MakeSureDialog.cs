/*
 * A reusable yes/no confirmation dialog. Callers pass a description and two callbacks to
 * SetMakeSureText, which shows the panel, fills the texts and stores the callbacks. Init must
 * already have looked up the text and button components before either overload runs. Clicking
 * either button plays the click sound, calls the stored callback if one was given, and then hides
 * the dialog. The callbacks are overwritten on every call, so only the latest pair is kept.
 */
using UnityEngine.UI;

/// <summary>
/// 提示对话框！
/// </summary>
public class MakeSureDialog : BaseDialog<MakeSureDialog>
{
    /// <summary>
    /// These hold the callbacks from the latest SetMakeSureText call. Null is allowed and means the
    /// button only closes the dialog.
    /// </summary>
    private OnBtnClickHandle _onBtnYesHandle;
    private OnBtnClickHandle _onBtnNoHandle;

    private Text _txtTitle;
    private Text _txtDes;
    private Text _txtBtnYes;
    private Text _txtBtnNo;

    private MultiImageButton _btnYes;
    private MultiImageButton _btnNo;

    public delegate void OnBtnClickHandle();
    public MakeSureDialog()
    {
    }
    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("Window/Content/TxtDes").GetComponent<Text>();
        _txtBtnYes = PanelTran.Find("Window/Content/BtnYes/TxtBtn").GetComponent<Text>();
        _txtBtnNo = PanelTran.Find("Window/Content/BtnNo/TxtBtn").GetComponent<Text>();

        _btnYes = PanelTran.Find("Window/Content/BtnYes").GetComponent<MultiImageButton>();
        _btnNo = PanelTran.Find("Window/Content/BtnNo").GetComponent<MultiImageButton>();

        // Listeners are added once here. Per-call behaviour comes from the stored delegates, not
        // from registering new listeners.
        _btnYes.onClick.AddListener(OnBtnYesClick);
        _btnNo.onClick.AddListener(OnBtnNoClick);
    }

    public override void AfterShow()
    {
        base.AfterShow();
        //播放提示对话框音效
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    /// <summary>
    /// 设置确认提示框
    /// </summary>
    /// <param name="des">描述</param>
    /// <param name="btnYesHandle">确认回调</param>
    /// <param name="btnNoHandle">取消回调</param>
    public void SetMakeSureText(string des, OnBtnClickHandle btnYesHandle, OnBtnClickHandle btnNoHandle)
    {
        Show();

        _txtDes.text = des;
        // The title and both button labels come from fixed localization keys. Only the description
        // varies in this overload.
        _txtTitle.text = LanguageManager.Instance.GetValue(1011001);
        _txtBtnYes.text = LanguageManager.Instance.GetValue(1011002);
        _txtBtnNo.text = LanguageManager.Instance.GetValue(1011003);

        _onBtnYesHandle = btnYesHandle;
        _onBtnNoHandle = btnNoHandle;

        SetHierarchy(true);
    }

    /// <summary>
    /// 设置确认提示框
    /// </summary>
    /// <param name="des">描述</param>
    /// <param name="btnYesTxt">确认按钮的文字</param>
    /// <param name="btnNoText">取消按钮的文字</param>
    /// <param name="btnYesHandle">确认回调</param>
    /// <param name="btnNoHandle">取消回调</param>
    public void SetMakeSureText(string des, string btnYesTxt, string btnNoText, OnBtnClickHandle btnYesHandle, OnBtnClickHandle btnNoHandle)
    {
        Show();

        _txtDes.text = des;
        _txtTitle.text = LanguageManager.Instance.GetValue(1011001);
        // This overload uses the button labels exactly as passed, without going through
        // LanguageManager. The title still uses the fixed key.
        _txtBtnYes.text = btnYesTxt;
        _txtBtnNo.text = btnNoText;

        _onBtnYesHandle = btnYesHandle;
        _onBtnNoHandle = btnNoHandle;

        SetHierarchy(true);
    }

    private void OnBtnYesClick()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        if (_onBtnYesHandle != null)
        {
            // The callback runs before Hide, so it executes while the dialog is still shown.
            // PauseDialog's Surrender, for example, requests a scene load from inside this call.
            _onBtnYesHandle();
        }
        Hide();
    }

    private void OnBtnNoClick()
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        if (_onBtnNoHandle != null)
        {
            _onBtnNoHandle();
        }
        Hide();
    }
}
