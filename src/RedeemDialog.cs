/*
 * Shows a code entry window that passes the typed code to LorroFenAdManager.Redeem and later
 * displays a localized success or failure message through ShowSuccessTips or ShowFailedTips. While
 * visible it hooks Update into UITimerManager to adjust the input field on focus: it finds and
 * offsets the caret's RectTransform once and hides the placeholder. AfterShow clears the input and
 * tip text each time the window opens.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 兑换界面类。
/// </summary>
public class RedeemDialog : BaseDialog<RedeemDialog>
{

    /// <summary>
    /// Vertical local offset given to the caret when it is first found.
    /// </summary>
    private const float INPUTFIELD_CARET_OFFSET = 9f;


    private Button _btnClose;
    private Text _txtTitle;
    private InputField _inputFieldCode;
    private Text _txtTips;
    private MultiImageButton _btnRedeem;
    private Text _txtBtnRedeem;

    /// <summary>
    /// 输入框光标位置。
    /// </summary>
    private RectTransform _rectTranInputCaret;

    private Text _txtInputFieldTips;
    private Text _txtLorroFenTips;

    public override void Init()
    {
        base.Init();

        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();
        _btnRedeem = PanelTran.Find("Window/Content/BtnRedeem").GetComponent<MultiImageButton>();
        _inputFieldCode = PanelTran.Find("Window/Content/InputField").GetComponent<InputField>();
        _txtTips = PanelTran.Find("Window/Content/TxtTips").GetComponent<Text>();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtBtnRedeem = PanelTran.Find("Window/Content/BtnRedeem/TxtBtn").GetComponent<Text>();
        _txtInputFieldTips = PanelTran.Find("Window/Content/InputField/Placeholder").GetComponent<Text>();
        _txtLorroFenTips = PanelTran.Find("Window/Content/TxtLorroFenTips").GetComponent<Text>();

        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));
        _btnRedeem.onClick.AddListener(() => OnBtnClick(_btnRedeem));
    }

    public override void AfterShow()
    {
        base.AfterShow();

        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow,0f);

        // Paired with the removal in AfterHide so Update runs only while the window is shown.
        UITimerManager.Instance.UpdateDelegateEvent += Update;

        _txtInputFieldTips.text = LanguageManager.Instance.GetValue(1020002);
        _txtBtnRedeem.text = LanguageManager.Instance.GetValue(1020003);
        _txtTitle.text = LanguageManager.Instance.GetValue(1020001);
        // Old result text and the typed code are cleared so a reopened window starts blank.
        _txtTips.text = string.Empty;

        _inputFieldCode.text = string.Empty;

        _txtLorroFenTips.text = LanguageManager.Instance.GetValue(1020006);

        
    }

    public override void AfterHide()
    {
        base.AfterHide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
    }

    public override void Update()
    {
        base.Update();

        if(_inputFieldCode.isFocused)
        {
            // The caret object is looked up by name only once the field has focus, then cached;
            // the offset is applied only on that first lookup.
            if(_rectTranInputCaret == null)
            {
                _rectTranInputCaret = _inputFieldCode.transform.Find("InputField Input Caret").GetComponent<RectTransform>();
                SetCaretPosition();
            }

            // The placeholder is turned off on focus, and nothing in this class turns it back on.
            if(_inputFieldCode.placeholder.enabled)
            {
                _inputFieldCode.placeholder.enabled = false;
            }
        }
    }

    #region 辅助

    /// <summary>
    /// 设置光标位置。
    /// </summary>
    private void SetCaretPosition()
    {
        _rectTranInputCaret.transform.localPosition = new Vector3(0, INPUTFIELD_CARET_OFFSET, 0);
    }

    #endregion

    #region 事件

    private void OnBtnClick(Button btn)
    {
        if(btn == _btnClose)
        {
            // Close hides directly, with no animation.
            Hide();
        }
        else if(btn == _btnRedeem)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick,0f);
            // No result comes back here; the outcome reaches the player through ShowSuccessTips or
            // ShowFailedTips.
            LorroFenAdManager.Instance.Redeem(_inputFieldCode.text);
        }
    }

    #endregion

    #region 提示相关

    /// <summary>
    /// 显示成功提示。
    /// </summary>
    public void ShowSuccessTips()
    {
        // Both tip methods do nothing before Init has found the text or while the window is
        // hidden, so a result that arrives after closing changes nothing on screen.
        if(_txtTips == null)
        {
            return;
        }

        if(IsVisble == false)
        {
            return;
        }

        _txtTips.text = LanguageManager.Instance.GetValue(1020004); 
        _txtTips.color = Color.green;
    }

    /// <summary>
    /// 显示失败提示。
    /// </summary>
    public void ShowFailedTips()
    {
        if(_txtTips == null)
        {
            return;
        }

        if (IsVisble == false)
        {
            return;
        }

        _txtTips.text = LanguageManager.Instance.GetValue(1020005); 
        _txtTips.color = Color.red;
    }

    #endregion

}
