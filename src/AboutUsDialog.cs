/*
 * Builds the about-us dialog. Init looks up each label and button under the panel by path once and
 * wires each button's click to the shared OnBtnClick. AfterShow fills the labels every time the
 * dialog opens, and OnBtnClick works out which button was clicked by comparing it against the
 * cached fields. Titles and the exit label come from LanguageManager keys, so a language change
 * appears on the next open, while the contact texts and version are set directly. Init must run
 * before AfterShow, because AfterShow writes to the fields that Init fills.
 */
using UnityEngine;
using UnityEngine.UI;

public class AboutUsDialog : BaseDialog<AboutUsDialog>
{
    private Text _txtTitle;

    private Text _txtOfficialAccountTitle;
    private MultiImageButton _btnOfficialAccount;

    private Text _txtBtnOfficialAccount;

    private Text _txtQQTitle;
    private Button _btnQQ;
    private Text _txtBtnQQ;

    private Text _txtTelTitle;
    private Button _btnTel;
    private Text _txtBtnTel;

    private Text _txtEmailTitle;
    private Button _btnEmail;
    private Text _txtBtnEmail;

    private Text _txtVersionTitle;
    private Text _txtVersion;

    private Button _btnClose;
    private MultiImageButton _btnExit;
    private Text _txtBtnExit;

    public AboutUsDialog()
    {

    }

    /// <summary>
    /// Children are found by fixed hierarchy paths. If a child is renamed or moved, Find returns
    /// null and the chained GetComponent call throws, so these paths must match the prefab.
    /// </summary>
    public override void Init()
    {
        base.Init();

        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();

        _txtOfficialAccountTitle = PanelTran.Find("Window/Content/OfficialAccount/TxtTitle").GetComponent<Text>();
        _btnOfficialAccount = PanelTran.Find("Window/Content/OfficialAccount/BtnOfficialAccount").GetComponent<MultiImageButton>();
        _txtBtnOfficialAccount = PanelTran.Find("Window/Content/OfficialAccount/BtnOfficialAccount/TxtBtn").GetComponent<Text>();

        _txtQQTitle = PanelTran.Find("Window/Content/QQ/TxtTitle").GetComponent<Text>();
        _btnQQ = PanelTran.Find("Window/Content/QQ/BtnQQ").GetComponent<Button>();
        _txtBtnQQ = PanelTran.Find("Window/Content/QQ/BtnQQ").GetComponent<Text>();

        _txtTelTitle = PanelTran.Find("Window/Content/Phone/TxtTitle").GetComponent<Text>();
        _btnTel = PanelTran.Find("Window/Content/Phone/BtnPhone").GetComponent<Button>();
        _txtBtnTel = PanelTran.Find("Window/Content/Phone/BtnPhone").GetComponent<Text>();

        _txtEmailTitle = PanelTran.Find("Window/Content/Email/TxtTitle").GetComponent<Text>();
        _btnEmail = PanelTran.Find("Window/Content/Email/BtnEmail").GetComponent<Button>();
        _txtBtnEmail = PanelTran.Find("Window/Content/Email/BtnEmail").GetComponent<Text>();

        _txtVersionTitle = PanelTran.Find("Window/Content/Version/TxtTitle").GetComponent<Text>();
        _txtVersion = PanelTran.Find("Window/Content/Version/TxtVerison").GetComponent<Text>();

        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();
        _btnExit = PanelTran.Find("Window/Content/BtnExit").GetComponent<MultiImageButton>();

        _txtBtnExit = PanelTran.Find("Window/Content/BtnExit/TxtBtn").GetComponent<Text>();

        // Each lambda passes its own button, so one handler can tell them apart by reference.
        // _btnExit is a MultiImageButton but is still accepted by the Button parameter.
        _btnClose.onClick.AddListener(() =>
        {
            OnBtnClick(_btnClose);
        });

        _btnExit.onClick.AddListener(() =>
        {
            OnBtnClick(_btnExit);
        });

        _btnQQ.onClick.AddListener(() =>
        {
            OnBtnClick(_btnQQ);
        });
        _btnTel.onClick.AddListener(() =>
        {
            OnBtnClick(_btnTel);
        });
        _btnEmail.onClick.AddListener(() =>
        {
            OnBtnClick(_btnEmail);
        });



    }

    /// <summary>
    /// This runs on every open, so the localized texts are read again each time instead of being
    /// cached in Init.
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);

        _txtTitle.text = LanguageManager.Instance.GetValue(1021001);

        _txtOfficialAccountTitle.text = LanguageManager.Instance.GetValue(1021002);
        _txtQQTitle.text = LanguageManager.Instance.GetValue(1021003);
        _txtTelTitle.text = LanguageManager.Instance.GetValue(1021004);
        _txtEmailTitle.text = LanguageManager.Instance.GetValue(1021005);
        _txtVersionTitle.text = LanguageManager.Instance.GetValue(1021006);

        _txtBtnExit.text = LanguageManager.Instance.GetValue(1021007);

        _txtBtnOfficialAccount.text = LanguageManager.Instance.GetValue(1021008);
        // The contact labels are set to literal strings, and the QQ and phone click handlers pass
        // their own literals. Changing one does not change the other, and the phone call uses the
        // digits without the dash.
        _txtBtnQQ.text = "10000001";
        _txtBtnTel.text = "0755-00000000";
        _txtBtnEmail.text = "support@contact.example";

        // Application.version shows the build's version string from the player settings.
        _txtVersion.text = Application.version;
    }

    public override void AfterHide()
    {
        base.AfterHide();


    }

    /// <summary>
    /// Close hides without a sound, while exit plays the click sound first. The contact buttons
    /// hand off to LorroFenAdManager and leave the dialog open.
    /// </summary>
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            Hide();
        }
        else if (btn == _btnExit)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        }
        else if (btn == _btnQQ)
        {
            LorroFenAdManager.Instance.SkipQQ("10000001");
        }
        else if (btn == _btnTel)
        {
            LorroFenAdManager.Instance.CallPhone("075500000000");
        }
        else if (btn == _btnEmail)
        {
            LorroFenAdManager.Instance.OpenEmail();
        }
    }
}
