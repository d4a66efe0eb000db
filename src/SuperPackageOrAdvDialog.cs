/*
 * Shows one store dialog in two modes chosen through SetSuperPackageOrNoAdv before it is shown. In
 * one mode the money and energy items are shown along with their own title and texts; in the other
 * those items are hidden. Opening and closing are driven by animation: PlayAnimIn shows the panel
 * and plays the in clip, whose event starts the standby clip, and the close button plays the out
 * clip, whose event calls Hide. The join button state follows
 * SaveDataManager.Instance.HasSuperPackageOrNoAdv and is updated live through OnVipActivateEvent,
 * which is subscribed in AfterShow and removed in AfterHide.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// 超级礼包或去广告对话框
/// </summary>
public class SuperPackageOrAdvDialog : BaseDialog<SuperPackageOrAdvDialog> {
    #region	Private Fields

    //动画名
    private const string ANIM_NAME_DIALOG_IN = "UI_SuperStarClub_In";
    private const string ANIM_NAME_DIALOG_OUT = "UI_SuperStarClub_Out";
    private const string ANIM_NAME_STAND_BY = "UI_SuperStarClub_Standbys";

    private Text _txtTitle;
    private Text _txtDesTop;
    private Text _txtDesBottom;
    private Button _btnClose;
    private Text _txtMoneyName;
    private Text _txtMoneyDesInfo;
    private Text _txtEneryName;
    private Text _txtEnergyDesInfo;
    private Text _txtNoAdName;
    private Text _txtNoAdDesInfo;
    private MultiImageButton _btnJoin;
    private Text _txtBtnJoin;
    private Text _txtOriginalPrice;
    private Text _txtPrice;
    private Animation _anim;
    private GameObject _goEnergy;
    private GameObject _goMoney;

    /// <summary>
    /// Read in AfterShow and again when join is clicked, so it must be set before the dialog is
    /// shown. It stays false until set.
    /// </summary>
    private bool _isSuperPackage;
    #endregion

    #region  Override Methods

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        base.Init();

        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDesTop = PanelTran.Find("Window/Content/TxtInfo1").GetComponent<Text>();
        _txtDesBottom = PanelTran.Find("Window/Content/TxtInfo2").GetComponent<Text>();
        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();
        _txtMoneyName = PanelTran.Find("Window/Content/ItemMoney/TxtName").GetComponent<Text>();
        _txtMoneyDesInfo = PanelTran.Find("Window/Content/ItemMoney/TxtInfo").GetComponent<Text>();
        _txtEneryName = PanelTran.Find("Window/Content/ItemEnergy/TxtName").GetComponent<Text>();
        _txtEnergyDesInfo = PanelTran.Find("Window/Content/ItemEnergy/TxtInfo").GetComponent<Text>();
        _txtNoAdName = PanelTran.Find("Window/Content/ItemNoAdv/TxtName").GetComponent<Text>();
        _txtNoAdDesInfo = PanelTran.Find("Window/Content/ItemNoAdv/TxtInfo").GetComponent<Text>();
        _btnJoin = PanelTran.Find("Window/Content/BtnJoin").GetComponent<MultiImageButton>();
        _txtBtnJoin = PanelTran.Find("Window/Content/BtnJoin/TxtBtn").GetComponent<Text>();
        _txtOriginalPrice = PanelTran.Find("Window/Content/TxtPrice/TxtOriginalPrice").GetComponent<Text>();
        _txtPrice = PanelTran.Find("Window/Content/TxtPrice").GetComponent<Text>();
        _anim = PanelTran.GetComponent<Animation>();
        _goEnergy = PanelTran.Find("Window/Content/ItemEnergy").gameObject;
        _goMoney = PanelTran.Find("Window/Content/ItemMoney").gameObject;

        // Close and join go to separate handlers because the join button is a MultiImageButton,
        // not a Button.
        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));
        _btnJoin.onClick.AddListener(() => OnMultBtnClick(_btnJoin));

        AnimationEventLoader mAnimateEvent = AnimationEventLoader.BuildBind(_anim);
        // Ties the standby clip and Hide to events on the in and out clips, so closing waits for
        // the out animation instead of hiding at once.
        mAnimateEvent.AddAnimationEvent(_anim.GetClip(ANIM_NAME_DIALOG_IN), 1F, OnAnimInEndCallBack);
        mAnimateEvent.AddAnimationEvent(_anim.GetClip(ANIM_NAME_DIALOG_OUT), 1F, OnOutAnimEndCallBack);
    }

    /// <summary>
    /// Write-only, so the mode can be set from outside but never read back.
    /// </summary>
    public bool SetSuperPackageOrNoAdv
    {
        set
        {
            _isSuperPackage = value;
        }
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow, 0f);

        // The three item texts are set in both modes, even when the money and energy items are
        // about to be hidden.
        _txtMoneyName.text = LanguageManager.Instance.GetValue(1016004);
        _txtMoneyDesInfo.text = LanguageManager.Instance.GetValue(1016015);
        _txtEneryName.text = LanguageManager.Instance.GetValue(1016005);
        _txtEnergyDesInfo.text = LanguageManager.Instance.GetValue(1016016);
        _txtNoAdName.text = LanguageManager.Instance.GetValue(1016006);
        _txtNoAdDesInfo.text = LanguageManager.Instance.GetValue(1016009);

        // Mode false: the no-ad texts are used and both the energy and money items are hidden,
        // leaving only the no-ad item.
        if (!_isSuperPackage)
        {
            _txtTitle.text = LanguageManager.Instance.GetValue(1016019);
            _txtDesTop.text = LanguageManager.Instance.GetValue(1016020);
            _txtDesBottom.text = LanguageManager.Instance.GetValue(1016021);
            _goEnergy.SetActive(false);
            _goMoney.SetActive(false);
        }
        else
        {
            _txtTitle.text = LanguageManager.Instance.GetValue(1016012);
            _txtDesTop.text = LanguageManager.Instance.GetValue(1016013);
            _txtDesBottom.text = LanguageManager.Instance.GetValue(1016014);
            _goEnergy.SetActive(true);
            _goMoney.SetActive(true);
        }

        // The prices are fixed strings shown as original and current price: the package shows
        // $2.99 reduced to $1.99, and the other mode shows $1.99 reduced to $0.99.
        if (_isSuperPackage)
        {
            _txtOriginalPrice.text = "$2.99";
            _txtPrice.text = "$1.99";
        }
        else
        {
            _txtOriginalPrice.text = "$1.99";
            _txtPrice.text = "$0.99";
        }

        // The button state is set once now, then kept current if ownership changes while the
        // dialog is open. Every AfterShow must be matched by an AfterHide, or the handler is
        // subscribed more than once.
        RefreshSuperPacageBtnState();
        SaveDataManager.Instance.OnVipActivateEvent += RefreshSuperPacageBtnState;
    }

    public override void AfterHide()
    {
        base.AfterHide();
        // Removing the handler here keeps the hidden dialog from reacting to later ownership
        // changes.
        SaveDataManager.Instance.OnVipActivateEvent -= RefreshSuperPacageBtnState;
    }

    #endregion

    #region 动画处理逻辑

    public void PlayAnimIn()
    {
        // The panel is shown before the clip starts, so the in animation plays on a visible panel.
        Show(true, 0);
        _anim.Play(ANIM_NAME_DIALOG_IN);
    }

    public void OnAnimInEndCallBack()
    {
        _anim.Play(ANIM_NAME_STAND_BY);
    }

    public void PlayAnimOut()
    {
        _anim.Play(ANIM_NAME_DIALOG_OUT);
    }

    /// <summary>
    /// The only place this dialog hides itself, reached when the out clip started by the close
    /// button fires its event.
    /// </summary>
    public void OnOutAnimEndCallBack()
    {
        Hide();
    }

    #endregion

    private void RefreshSuperPacageBtnState()
    {
        // Once owned, the button is disabled with its own label; otherwise it is enabled with the
        // buy label.
        if (SaveDataManager.Instance.HasSuperPackageOrNoAdv)
        {
            _txtBtnJoin.text = LanguageManager.Instance.GetValue(1016018);
            _btnJoin.interactable = false;
        }
        else
        {
            _txtBtnJoin.text = LanguageManager.Instance.GetValue(1016017);
            _btnJoin.interactable = true;
        }
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0f);
            PlayAnimOut();
        }
    }

    private void OnMultBtnClick(MultiImageButton btn)
    {
        if (btn == _btnJoin)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0f);
            // Ownership is checked again when the click happens, so no purchase starts once owned,
            // even if the button state has not caught up.
            if (SaveDataManager.Instance.HasSuperPackageOrNoAdv)
            {
                return;
            }

            // The product is chosen by mode: 1001 when the package mode is set, 1006 otherwise.
            // Its Id is then passed to InPurchasing.
            AlneNorPayProductContent productContent;
            if (_isSuperPackage)
            {
                productContent = UtilsTools.FindAlneNorPayProductContent(1001);
            }
            else
            {
                productContent = UtilsTools.FindAlneNorPayProductContent(1006);
            }
            AlneNorAdManager.Instance.InPurchasing(productContent.Id);
        }
    }
}
