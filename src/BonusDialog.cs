/*
 * Shows a reward popup with an item icon, a localized line giving the item's name and count, and
 * confirm, close and watch-video buttons. ShowBonusGetItemTips fills in the content, stores the
 * two caller callbacks and plays the entrance clip. Animation events at the end of the entrance
 * and exit clips chain to a looping standby clip and to Hide. Confirm and close both play the exit
 * clip and run the confirm callback. The video button plays a rewarded video, and on completion
 * runs the video callback, rewrites the text with five times the match winnings and disables
 * itself.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusDialog : BaseDialog<BonusDialog>
{
    #region data

    /// <summary>
    /// The entrance and exit clips get end events in Init, so both must exist on the Animation
    /// component for GetClip to find them.
    /// </summary>
    private const string ANIM_NAME_DIALOG_IN = "UI_BonusDialog_In";
    private const string ANIM_NAME_DIALOG_OUT = "UI_BonusDialog_Out";
    private const string ANIM_NAME_DIALOG_STANDBY = "UI_BonusDialog_Twinkle";

    public delegate void OnClickHandle();

    private Text _txtTitle;
    private Text _txtDes;
    private MultiImageButton _btnOk;
    private Text _txtBtnOk;
    private MultiImageButton _btnWathchAdDouble;
    private Text _txtBtnWathchAdDouble;
    private Image _imgItemIcon;
    private Animation _anim;
    private Button _btnClose;


    /// <summary>
    /// Replaced on every ShowBonusGetItemTips call. Either may be null, in which case invoking it
    /// is skipped.
    /// </summary>
    private OnClickHandle _onBtnOkClickHandle;
    private OnClickHandle _onBtnAdDoubleClickHandle;

    #endregion

    #region CORE

    /// <summary>
    /// Registers callbacks at time 1 on the entrance and exit clips. The entrance event starts the
    /// standby loop, and the exit event is the only path in this class that hides the dialog.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("Window/Content/TxtDes").GetComponent<Text>();
        _btnOk = PanelTran.Find("Window/Content/BtnOk").GetComponent<MultiImageButton>();
        _btnWathchAdDouble = PanelTran.Find("Window/Content/BtnWatchVideos").GetComponent<MultiImageButton>();
        _txtBtnOk = PanelTran.Find("Window/Content/BtnOk/TxtBtn").GetComponent<Text>();
        _txtBtnWathchAdDouble = PanelTran.Find("Window/Content/BtnWatchVideos/TxtBtn").GetComponent<Text>();
        _imgItemIcon = PanelTran.Find("Window/Content/ImgIcon").GetComponent<Image>();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();


        // Every button routes through OnBtnClick, which compares the passed reference against the
        // stored fields to decide what to do.
        _btnOk.onClick.AddListener(() => { OnBtnClick(_btnOk); });
        _btnClose.onClick.AddListener(() => { OnBtnClick(_btnClose); });
        _btnWathchAdDouble.onClick.AddListener(() => { OnBtnClick(_btnWathchAdDouble); });

        _anim = PanelTran.GetComponent<Animation>();
        AnimationEventLoader animationEventLoader = AnimationEventLoader.BuildBind(_anim);
        animationEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_DIALOG_IN), 1f, OnAnimInEndCallBack);
        animationEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_DIALOG_OUT), 1f, OnAnimOutEndCallBack);

    }



    /// <summary>
    /// Stops any clip on hide so standby or exit animations do not keep running on a hidden panel.
    /// </summary>
    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();

        if (_anim)
        {
            _anim.Stop();
        }
    }

    /// <summary>
    /// Resets the title and button labels on every show. The video button label is a fixed literal
    /// rather than a localized key.
    /// </summary>
    public override void AfterShow()
    {
        Debug.Log("+++ BonusDialog.AfterShow");
        base.AfterShow();
        _txtTitle.text = LanguageManager.Instance.GetValue(1017001);
        _txtBtnOk.text = LanguageManager.Instance.GetValue(1017003);
        _txtBtnWathchAdDouble.text = "ADS REWARD X5";

        //检测广告
        PlayerDataManager.Instance.CheckVideoAdAwardBoubleState();
        if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_DOUBLE) && PlayerDataManager.Instance.HaveVideoAdAwardDouble)
        {
            _btnWathchAdDouble.interactable = true;
        }
        else
        {
            _btnWathchAdDouble.interactable = false;
        }
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    #endregion

    #region NEW API

    /// <summary>
    /// Resolves the item's icon path and name key from its id, localizes the name, then delegates
    /// to the path-based overload.
    /// </summary>
    public void ShowBonusGetItemTips(int itemId, int count, OnClickHandle onBtnOkClickHandle = null,
        OnClickHandle onBtnAdDoubleClickHandle = null)
    {
        ItemContent itemContent = UtilsTools.FindItemContent(itemId);
        string rewardItemName = LanguageManager.Instance.GetValue(itemContent.NameId);
       
        ShowBonusGetItemTips(itemContent.IconPath, rewardItemName, count, onBtnOkClickHandle, onBtnAdDoubleClickHandle);
    }

    /// <summary>
    /// Plays the pickup sound and shows the panel before filling in the content. The callbacks are
    /// stored before the entrance clip starts, so a button pressed at any point afterwards uses
    /// them.
    /// </summary>
    public void ShowBonusGetItemTips(string spritepath, string name, int count, OnClickHandle onBtnOkClickHandle = null,
        OnClickHandle onBtnAdDoubleClickHandle = null)
    {
        UISounds.Instance.PlaySound(UISounds.UISoundType.GetItem, 0);
        Show();
        _imgItemIcon.sprite = UITools.LoadSprite(spritepath);

        // Localized format key 1017002 with the item name and count as its two arguments.
        _txtDes.text = LanguageManager.Instance.GetValueToFormat(1017002, name, count.ToString());

        _onBtnOkClickHandle = onBtnOkClickHandle;
        _onBtnAdDoubleClickHandle = onBtnAdDoubleClickHandle;

        PlayAnimDialogIn();
    }

    #endregion

    #region ASSIST

    private void PlayAnimDialogIn()
    {
        _anim.Play(ANIM_NAME_DIALOG_IN);
    }

    /// <summary>
    /// 每个animation内的回调函数
    /// </summary>
    private void OnAnimInEndCallBack()
    {
        // Fired by the event Init places at the end of the entrance clip. It hands over to the
        // standby clip.
        PlayAnimStandBy();
    }

    private void PlayAnimStandBy()
    {
        _anim.Play(ANIM_NAME_DIALOG_STANDBY);
    }

    private void PlayAnimOut()
    {
        _anim.Play(ANIM_NAME_DIALOG_OUT);
    }

    /// <summary>
    /// Fired at the end of the exit clip. Hiding waits for the exit animation to finish.
    /// </summary>
    private void OnAnimOutEndCallBack()
    {
        this.Hide();
    }


    /// <summary>
    /// Confirm and close behave the same way: the exit clip starts and the confirm callback runs at
    /// once, before the clip ends. The video branch runs its handler only when the ad manager
    /// invokes the completion delegate. When no video is available, the button is simply disabled.
    /// </summary>
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnOk)
        {
            Debug.Log("@@@btn ok");
            PlayAnimOut();
            InvokeOnBtnOkClickHandle();
        }
        else if (btn == _btnClose)
        {
            PlayAnimOut();
            InvokeOnBtnOkClickHandle();
        }
        else if (btn == _btnWathchAdDouble)
        {
            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
            {
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN,
                    () =>
                    {
                        InvokeOnBtnAdDoubleHandle();
                        _btnWathchAdDouble.interactable = false;
                    });
            }
            else
            {
                _btnWathchAdDouble.interactable = false;
            }
        }
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
    }

    /// <summary>
    /// The null check lets callers omit the confirm callback.
    /// </summary>
    private void InvokeOnBtnOkClickHandle()
    {
        Debug.Log("@@@InvokeOnBtnOkClickHandle");
        if (_onBtnOkClickHandle != null)
        {
            _onBtnOkClickHandle();
        }
    }

    /// <summary>
    /// Does nothing without a video handler. Otherwise it runs the handler, then rewrites the
    /// description with item 1001's name and CompetitionWinMoney × 5. For example, winnings of 200
    /// show a count of "1000".
    /// </summary>
    private void InvokeOnBtnAdDoubleHandle()
    {
        if (_onBtnAdDoubleClickHandle != null)
        {
            _onBtnAdDoubleClickHandle();

            ItemContent itemContent = UtilsTools.FindItemContent(1001);

            string rewardItemName = LanguageManager.Instance.GetValue(itemContent.NameId);
            _txtDes.text = LanguageManager.Instance.GetValueToFormat(1017002, rewardItemName,
                (PlayerDataManager.Instance.CompetitionWinMoney * 5).ToString());
        }
    }

    #endregion
}
