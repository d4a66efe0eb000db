/*
 * Runs the main menu's options panel. Init finds the child objects under PanelTran and wires every
 * button to one of two click dispatchers. AfterShow fills localised text and shows the current
 * sound, music and language state, so it needs the fields Init sets. The sound and music buttons
 * flip their stored switches at once and redraw their labels. The language button only changes a
 * pending choice kept in _temLanguageType. That choice is applied when the close button hides the
 * panel, and only if it differs from the active language; the language manager is then switched
 * and a scene is loaded.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using SceneMoudle;

public class MainMenuOptionSubDialog : BaseSubDialog
{
    #region 字段

    /// <summary>
    /// The language button captions are fixed strings and are not looked up through the language
    /// manager, so they read the same whatever language is active.
    /// </summary>
    private const string LANGUGE_BTN_TXT_ENGLISH = "English";
    private const string LANGUGE_BTN_TXT_CHINESE = "简体中文";
    /// <summary>
    /// Sprite paths passed to UITools.LoadSprite whenever the language button is redrawn.
    /// </summary>
    private const string PATH_LANGUAGE_ICON_ENGLISH = "UISprites/Icon_Language_English";
    private const string PATH_LANGUAGE_ICON_CHINESE = "UISprites/Icon_Language_Chinese";

    private Text _txtTitle;

    private Text _txtSoundTitle;
    private Text _txtMusicTitle;
    private Text _txtLanguageTitle;
    private Text _txtBtnSound;
    private Text _txtBtnMusic;
    private Text _txtBtnLanguage;

    private Image _imgLanguageIcon;

    private MultiImageButton _btnSoundSwitch;
    private MultiImageButton _btnMusicSwitch;
    private MultiImageButton _btnLanguageChange;
    private Button _btnClose;

    /// <summary>
    /// Pending language choice. AfterShow seeds it from the active language, the language button
    /// flips it, and the close button compares it against the active language. Keeping it apart
    /// from LanguageManager lets the user toggle back and forth without causing a scene load until
    /// the panel closes.
    /// </summary>
    private LanguageType _temLanguageType;

    private MultiImageButton _btnRedeem;
    private MultiImageButton _btnAboutUs;
    private Text _txtBtnRedeem;
    private Text _txtBtnAboutUs;

    #endregion

    #region 公共方法
    public override void BindSubDialog(GameObject panelGo)
    {
        base.BindSubDialog(panelGo);
    }
    #endregion

    #region 私有方法
    /// <summary>
    /// Paths are relative to PanelTran. If a child is renamed or moved, Find returns null and the
    /// GetComponent call on it throws. Listeners are added here once, not on each show.
    /// </summary>
    public override void Init()
    {
       base.Init();
        _txtTitle = PanelTran.Find("TxtTitle").GetComponent<Text>();

        _txtSoundTitle = PanelTran.Find("SoundSwitch/TxtName").GetComponent<Text>();
        _txtMusicTitle = PanelTran.Find("MusicSwitch/TxtName").GetComponent<Text>();
        _txtLanguageTitle = PanelTran.Find("LanguageSwitch/TxtName").GetComponent<Text>();

        _txtBtnSound = PanelTran.Find("SoundSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnMusic = PanelTran.Find("MusicSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnLanguage = PanelTran.Find("LanguageSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        
        
       
        _btnSoundSwitch = PanelTran.Find("SoundSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnMusicSwitch = PanelTran.Find("MusicSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnLanguageChange = PanelTran.Find("LanguageSwitch/BtnSwitch").GetComponent<MultiImageButton>();

        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();

        _imgLanguageIcon= PanelTran.Find("LanguageSwitch/BtnSwitch/ImgIcon").GetComponent<Image>();

        _btnAboutUs= PanelTran.Find("AboutUs/BtnAboutUs").GetComponent<MultiImageButton>();
        _btnRedeem = PanelTran.Find("RedeemCenter/BtnRedeem").GetComponent<MultiImageButton>();

        _txtBtnRedeem = PanelTran.Find("RedeemCenter/BtnRedeem/TxtBtn").GetComponent<Text>();
        _txtBtnAboutUs = PanelTran.Find("AboutUs/BtnAboutUs/TxtBtn").GetComponent<Text>();

        // Each lambda passes its own button so OnMulBtnClick can choose the action by reference
        // comparison. The close button is a plain Button and is routed to OnBtnClick instead.
        _btnSoundSwitch.onClick.AddListener(() => { OnMulBtnClick(_btnSoundSwitch); });
        _btnMusicSwitch.onClick.AddListener(() => { OnMulBtnClick(_btnMusicSwitch); });
        _btnLanguageChange.onClick.AddListener(() => { OnMulBtnClick(_btnLanguageChange); });
        _btnRedeem.onClick.AddListener(() => { OnMulBtnClick(_btnRedeem); });
        _btnAboutUs.onClick.AddListener(() => { OnMulBtnClick(_btnAboutUs); });
        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
    }
    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow, 0);
        _txtTitle.text = LanguageManager.Instance.GetValue(1018001);

        _txtMusicTitle.text = LanguageManager.Instance.GetValue(1018002);
        _txtSoundTitle.text = LanguageManager.Instance.GetValue(1018003);
        _txtLanguageTitle.text = LanguageManager.Instance.GetValue(1018004);

        // Resetting the pending choice on every show means that closing the panel without pressing
        // the language button never changes the language.
        _temLanguageType = LanguageManager.Instance.CurLanguageType;

        ShowSoundSwitch();
        ShowMusicSwitch();
        ShowCurLanguageSetting();

        // Both extra buttons are hidden on every show, while their captions below are still set.
        _btnAboutUs.gameObject.SetActive(false);
        _btnRedeem.gameObject.SetActive(false);


        _txtBtnRedeem.text = LanguageManager.Instance.GetValue(1018005);
        _txtBtnAboutUs.text = LanguageManager.Instance.GetValue(1018006);
    }
    public override void AfterHide()
    {
        base.AfterHide();
    }
    /// <summary>
    /// Only English and Chinese have a caption and an icon; for any other value the button keeps
    /// whatever it showed before.
    /// </summary>
    private void ShowCurLanguageSetting()
    {
        switch (_temLanguageType)
        {
            case LanguageType.English:
                _txtBtnLanguage.text = LANGUGE_BTN_TXT_ENGLISH;
                _imgLanguageIcon.sprite = UITools.LoadSprite(PATH_LANGUAGE_ICON_ENGLISH);
                break;
            case LanguageType.Chinese:
                _txtBtnLanguage.text = LANGUGE_BTN_TXT_CHINESE;
                _imgLanguageIcon.sprite = UITools.LoadSprite(PATH_LANGUAGE_ICON_CHINESE);
                break;
        }
    }
    /// <summary>
    /// Toggles between the two supported languages: Chinese becomes English, and a second press
    /// returns it to Chinese. Nothing is applied to LanguageManager here, and any other language
    /// value leaves both the choice and the button unchanged.
    /// </summary>
    public void ChangeTemLanguage()
    {
        switch (_temLanguageType)
        {
            case LanguageType.Chinese:
                _temLanguageType = LanguageType.English;
                ShowCurLanguageSetting();
                break;
            case LanguageType.English:
                _temLanguageType = LanguageType.Chinese;
                ShowCurLanguageSetting();
                break;
        }
    }
    /// <summary>
    /// The label is taken from SoundManager's flag; SetSwitchText turns it into one of two shared
    /// localised on/off strings.
    /// </summary>
    private void ShowMusicSwitch()
    {
        if (SoundManager.Instance.MusicIsOn)
        {
            SetSwitchText(_txtBtnMusic, true);
        }
        else
        {
            SetSwitchText(_txtBtnMusic, false);
        }
    }
    private void ShowSoundSwitch()
    {
        if (SoundManager.Instance.SoundIsOn)
        {
            SetSwitchText(_txtBtnSound, true);
        }
        else
        {
            SetSwitchText(_txtBtnSound, false);
        }
    }
    /// <summary>
    /// Music and sound use the same on and off strings. They are looked up by key on each call, so
    /// they follow the current language.
    /// </summary>
    private void SetSwitchText(Text txt,bool isOn)
    {
        if (isOn)
        {
            txt.text = LanguageManager.Instance.GetValue(1010006);
        }
        else
        {
            txt.text = LanguageManager.Instance.GetValue(1010007);
        }
    }

    /// <summary>
    /// Inverts the stored flag, for example on becomes off, then redraws the label from
    /// SoundManager's state.
    /// </summary>
    private void SwitchMusic()
    {
        if (PlayerPrefsTools.MusicSwitchIsOn)
        {
            PlayerPrefsTools.SetMusicSwitch(false);
        }
        else
        {
            PlayerPrefsTools.SetMusicSwitch(true);
        }
        ShowMusicSwitch();
    }
    private void SwitchSound()
    {
        if (PlayerPrefsTools.SoundSwitchIsOn)
        {
            PlayerPrefsTools.SetSoundSwitch(false);
        }
        else
        {
            PlayerPrefsTools.SetSoundSwitch(true);
        }
        ShowSoundSwitch();
    }

    /// <summary>
    /// When the pending choice equals the active language, nothing happens. Otherwise the language
    /// manager switches first and then scene index 2 is loaded.
    /// </summary>
    public void CheckToChangeLanguage()
    {
        if (_temLanguageType != LanguageManager.Instance.CurLanguageType)
        {
            LanguageManager.Instance.ChangeLanguageType(_temLanguageType);
            SceneManager.Instance.LoadSceneByIndex(2);
        }
    }

    /// <summary>
    /// 按钮回调
    /// </summary>
    /// <param name="btn"></param>
    private void OnMulBtnClick(MultiImageButton btn)
    {
        // Every branch plays the click sound before acting. The About Us and Redeem branches open
        // their dialogs with Show(true, 0).
        if (btn == _btnSoundSwitch)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
            SwitchSound();
        }
        else if (btn == _btnMusicSwitch)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
            SwitchMusic();
        }
        else if (btn == _btnLanguageChange)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
            ChangeTemLanguage();
        }
        else if (btn == _btnAboutUs)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
            BaseDialog<AboutUsDialog>.Instance.Show(true, 0);
        }
        else if (btn == _btnRedeem)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
            BaseDialog<RedeemDialog>.Instance.Show(true, 0);
        }
    }
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            // Hide runs before the language check, so the panel is already closed if the check
            // starts a scene load.
            Hide();

            CheckToChangeLanguage();
        }
    }
    private void CheckToShowAboutUs()
    {
        if (LorroFenAdManager.Instance.CanShowSwich("kefu"))
        {
            _btnAboutUs.gameObject.SetActive(true);
        }
        else
        {
            _btnAboutUs.gameObject.SetActive(false);
        }
    }

    #endregion
}
