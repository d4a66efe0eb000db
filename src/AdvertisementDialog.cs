/*
 * Shows a watch-ads dialog with two reward buttons, one for money and one for energy. Each button
 * plays a rewarded video through AlneNorAdManager. When the video's callback fires, it grants the
 * reward via PlayerDataManager and plays the out animation. An animation event on the out clip
 * calls Hide at time 1, so the reward path closes the dialog only after that animation. AfterShow
 * subscribes to PlayerDataManager's award events and AfterHide removes them, keeping each
 * open/close pair balanced.
 */
using UnityEngine;
using UnityEngine.UI;

public class AdvertisementDialog : BaseDialog<AdvertisementDialog>
{
    private const string ANIM_NAME_DIALOG_IN = "UI_Adv_In";
    private const string ANIM_NAME_DIALOG_OUT = "UI_Adv_Out";

    private Text _txtTitle;
    private Text _txtDes;
    private Text _txtBtnGetMoney;
    private Text _txtBtnGetEnergy;
    private MultiImageButton _btnGetMoney;
    private MultiImageButton _btnGetEnergy;
    private Button _btnClose;

    private Animation _anim;

    public AdvertisementDialog()
    {

    }

    public override void Init()
    {
        base.Init();

        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtDes = PanelTran.Find("Window/Content/TxtDes").GetComponent<Text>();
        _txtBtnGetMoney = PanelTran.Find("Window/Content/BtnMoneyVideos/TxtBtn").GetComponent<Text>();
        _txtBtnGetEnergy = PanelTran.Find("Window/Content/BtnEnergyVideos/TxtBtn").GetComponent<Text>();
        _btnGetMoney = PanelTran.Find("Window/Content/BtnMoneyVideos").GetComponent<MultiImageButton>();
        _btnGetEnergy = PanelTran.Find("Window/Content/BtnEnergyVideos").GetComponent<MultiImageButton>();
        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();

        _anim = PanelTran.GetComponent<Animation>();

        _btnClose.onClick.AddListener(() =>
        {
            OnBtnClick(_btnClose);
        });
        _btnGetEnergy.onClick.AddListener(() =>
        {
            OnMultBtnClick(_btnGetEnergy);
        });
        _btnGetMoney.onClick.AddListener(() =>
        {
            OnMultBtnClick(_btnGetMoney);
        });

        // Binds OnAnimDialogOutEnd at time 1 of the out clip, which is how an animated close ends
        // in Hide.
        var tmpAnimEvent = AnimationEventLoader.BuildBind(_anim);

        tmpAnimEvent.AddAnimationEvent(_anim.GetClip(ANIM_NAME_DIALOG_OUT), 1f, OnAnimDialogOutEnd);
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);

        _txtTitle.text = "WATCH ADS";
        _txtBtnGetMoney.text = "ADS GET MONEY";
        _txtBtnGetEnergy.text = "ADS GET ENERGY";
        _txtDes.text = LanguageManager.Instance.GetValue(1013004);
        RefreshVideoAdAwardState();
        // Handlers are added on each show and removed in AfterHide. If a show were not followed by
        // a hide, the next show would add a second copy, and RefreshVideoAdAwardState would run
        // twice per event.
        PlayerDataManager.Instance.OnDoneGetVideoAdAwardMoneyEvent += RefreshVideoAdAwardState;
        PlayerDataManager.Instance.OnDoneGetVideoAdAwardEnergyEvent += RefreshVideoAdAwardState;
    }

    public void PlayAnimDialogIn()
    {
        Show(true);
        _anim.Play(ANIM_NAME_DIALOG_IN);
    }

    public void PlayAnimDialogOut()
    {
        _anim.Play(ANIM_NAME_DIALOG_OUT);

    }

    private void OnAnimDialogOutEnd()
    {
        Hide();
    }

    public override void AfterHide()
    {
        base.AfterHide();
        PlayerDataManager.Instance.OnDoneGetVideoAdAwardMoneyEvent -= RefreshVideoAdAwardState;
        PlayerDataManager.Instance.OnDoneGetVideoAdAwardEnergyEvent -= RefreshVideoAdAwardState;

    }

    /// <summary>
    /// The close button hides at once and skips the out animation used after a reward.
    /// </summary>
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
        }
    }
    /// <summary>
    /// When no video is available for PAGE_MAIN, the click only plays the sound. The reward and the
    /// out animation happen inside the callback, so they wait for the video to report back.
    /// </summary>
    private void OnMultBtnClick(MultiImageButton btn)
    {
        if (btn == _btnGetEnergy)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
            {
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, () =>
                {
                    PlayerDataManager.Instance.GetVideoAwardEnergy();
                    PlayAnimDialogOut();
                });
            }
        }
        else if (btn == _btnGetMoney)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            if (AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
            {
                AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, () =>
                {
                    PlayerDataManager.Instance.GetVideoAwardMoney();
                    PlayAnimDialogOut();
                });
            }
        }
    }

    /// <summary>
    /// Both buttons are re-enabled and shown unconditionally, so after any award event they stay
    /// clickable. No award state is checked here.
    /// </summary>
    private void RefreshVideoAdAwardState()
    {
        _btnGetEnergy.interactable = true;
        _btnGetMoney.interactable = true;
        _btnGetEnergy.gameObject.SetActive(true);
        _btnGetMoney.gameObject.SetActive(true);
    }

}
