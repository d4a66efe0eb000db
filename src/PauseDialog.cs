/*
 * Pause menu shown during a competition, offering sound and music toggles and an exit action whose
 * label and behaviour depend on CompetitionManager's competition type. AfterShow starts the pause
 * timer on AdVedioCallBack, fills the localized labels and reads the current switch states;
 * AfterHide stops that timer. The close button resumes the game, calls SwitchEasyTouch(true) if
 * the competition has started, and hides the dialog. In a General competition, exit asks for
 * confirmation through MakeSureDialog before surrendering. In a Practice competition, exit returns
 * to scene index 2 at once.
 */
using UnityEngine.UI;

/// <summary>
/// 暂停对话框！
/// </summary>
public class PauseDialog : BaseDialog<PauseDialog>
{
    private Text _txtPauaseTitle;
    private Text _txtSoundTitle;
    private Text _txtMusicTitle;
    private Text _txtExitGameTitle;

    private MultiImageButton _btnExitGame;
    private MultiImageButton _btnMusic;
    private MultiImageButton _btnSound;

    private Text _txtBtnExitGame;
    private Text _txtBtnMusic;
    private Text _txtBtnSound;

    private Button _btnClose;

    public PauseDialog()
    {

    }

    public override void Init()
    {
        base.Init();
        _txtPauaseTitle = PanelTran.Find("TxtTitle").GetComponent<Text>();
        _txtSoundTitle = PanelTran.Find("SoundSwitch/TxtName").GetComponent<Text>();
        _txtMusicTitle = PanelTran.Find("MusicSwitch/TxtName").GetComponent<Text>();
        _txtExitGameTitle = PanelTran.Find("ExitSwitch/TxtName").GetComponent<Text>();

        _btnMusic = PanelTran.Find("MusicSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnExitGame = PanelTran.Find("ExitSwitch/BtnSwitch").GetComponent<MultiImageButton>();
        _btnSound = PanelTran.Find("SoundSwitch/BtnSwitch").GetComponent<MultiImageButton>();

        _txtBtnExitGame = PanelTran.Find("ExitSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnMusic = PanelTran.Find("MusicSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();
        _txtBtnSound = PanelTran.Find("SoundSwitch/BtnSwitch/TxtSwitch").GetComponent<Text>();

        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();

        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));

        _btnExitGame.onClick.AddListener(() => OnMultBtnClick(_btnExitGame));
        _btnMusic.onClick.AddListener(() => OnMultBtnClick(_btnMusic));
        _btnSound.onClick.AddListener(() => OnMultBtnClick(_btnSound));
    }

    public override void AfterShow()
    {
        AdVedioCallBack.Instance.stratPauseTimer();
        base.AfterShow();

        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtMusicTitle.text = LanguageManager.Instance.GetValue(1010003);
        _txtSoundTitle.text = LanguageManager.Instance.GetValue(1010002);
        _txtPauaseTitle.text = LanguageManager.Instance.GetValue(1010001);
        _txtExitGameTitle.text = LanguageManager.Instance.GetValue(1010004);


        CompetitionType type = CompetitionManager.Instance.CompetionType; //比赛类型

        // Any type other than General or Practice leaves the exit button label holding its
        // previous text.
        switch (type)
        {
            case CompetitionType.General:
                _txtBtnExitGame.text = LanguageManager.Instance.GetValue(1010005);
                break;

            case CompetitionType.Practice:
                _txtBtnExitGame.text = LanguageManager.Instance.GetValue(1010009);
                break;
        }


        // Both switch labels are refreshed from SoundManager on every show, so they reflect its
        // current state each time the dialog opens.
        ShowSoundSwitch();
        ShowMusicSwitch();
    }

    public override void AfterHide()
    {
        AdVedioCallBack.Instance.stopPauseTimer();
        base.AfterHide();
    }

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
    /// Both switches share the same pair of localization keys for on and off.
    /// </summary>
    private void SetSwitchText(Text txt, bool isOn)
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

    private void SwitchMusic()
    {
        // The stored preference is flipped, then ShowMusicSwitch reads SoundManager.MusicIsOn for
        // the label. The label is only correct if SoundManager reflects the new preference by
        // then.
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
        // Same flow as SwitchMusic, with the label read from SoundManager.SoundIsOn.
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

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            // ResumeGame runs before Hide. Touch control is switched back on only when the
            // competition is already under way.
            UtilsTools.ResumeGame();
            if (CompetitionManager.Instance.IsStart)
            {
                CompetitionManager.Instance.SwitchEasyTouch(true);
            }
            Hide();
        }
    }

    private void OnMultBtnClick(MultiImageButton btn)
    {
        if (btn == _btnExitGame)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            CompetitionType type = CompetitionManager.Instance.CompetionType; //比赛类型

            switch (type)
            {
                case CompetitionType.General:
                    string desInfo = LanguageManager.Instance.GetValue(1010008);
                    // Surrender becomes the yes callback. Passing null for no means cancelling
                    // only closes the confirmation, and the pause dialog stays open.
                    BaseDialog<MakeSureDialog>.Instance.SetMakeSureText(desInfo, Surrender, null);
                    break;

                case CompetitionType.Practice:
                    // Practice skips the confirmation step.
                    BackMainMenu();
                    break;
            }
        }
        else
            if (btn == _btnMusic)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            SwitchMusic();
        }
        else
                if (btn == _btnSound)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            SwitchSound();
        }
    }

    /// <summary>
    /// 投降！
    /// </summary>
    private void Surrender()
    {
        // Surrender and the club battle simulation run before scene index 2 is requested.
        // ResumeGame comes last, after the load call.
        CompetitionManager.Instance.Surrender();
        SaveDataManager.Instance.SimulateClubBattle();
        SceneMoudle.SceneManager.Instance.LoadSceneByIndex(2);
        UtilsTools.ResumeGame();
    }

    /// <summary>
    /// 返回到主菜单！
    /// </summary>
    private void BackMainMenu()
    {
        // The pause timer is stopped here as well as in AfterHide, because this path loads a scene
        // instead of calling Hide.
        AdVedioCallBack.Instance.stopPauseTimer();
        SceneMoudle.SceneManager.Instance.LoadSceneByIndex(2);
        UtilsTools.ResumeGame();
    }
}
