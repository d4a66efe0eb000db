/*
 * Runs main-menu startup when the scene object wakes. It shows a full-screen ad, resets dialogs,
 * starts menu audio, and wires the menu and ready cameras and the boxer display positions. A
 * player without a club gets the welcome dialog. Otherwise the main menu opens and the tutorial,
 * VIP, daily-award, evaluation and interstitial flags are settled in turn, linked by the shared
 * ShowOnePopUpDialog flag. The public methods forward boxer display and skin changes to
 * BoxerMainMenuManager.
 */
using UnityEngine;
public class MainMenuStartIn : MonoBehaviour
{
    public Transform BoxerMainPos;
    public Transform BoxerBluePos;
    public Transform BoxerRedPos;
    public Camera CameraMain;
    public Camera CameraReady;


    private void Awake()
    {
        Debug.Log("+++ MainMenuStartIn.Awake");
        Adunion4Unity.Instance.ShowFullScreenAd("10");
        AdVedioCallBack.Instance.showDelayMainIcon();

        UIManager.Instance.HideAllDialog();

        UISounds.Instance.Build();
        MainMenuSounds.Instance.PlayBGMMainMenu();

        // The ready camera starts off and is handed to ReadyDialog for the ready stage, while the
        // main camera is wrapped in a MainMenuCamera for the menu dialog.
        CameraReady.gameObject.SetActive(false);
        MainMenuCamera main = MainMenuCamera.Build(CameraMain.gameObject);
        //绑定显示比赛的镜头
        MainMenuDialog.Instance.BindCamera(main, CameraReady);

        BoxerMainMenuManager.Instance.InitShowPos(BoxerMainPos, BoxerBluePos, BoxerRedPos);

        //绑定准备阶段的镜头
        ReadyDialog.Instance.BindReadyCamera(CameraReady);

        if (SaveDataManager.Instance.IsCreatedClub)
        {
            //已创建角色，进入主界面
            MainMenuDialog.Instance.Show(needAnim: true);
            // During the tutorial the daily VIP prompt is marked done rather than shown and the
            // guide starts; after the tutorial the daily award is handled instead.
            if (!PlayerPrefsTools.IsCompleteGuide)
            {
                PlayerDataManager.Instance.DoneShowDayVip();
                GuideDialog.Instance.StartGuideStartCompetition();
            }
            else
            {
                if (SaveDataManager.Instance.IsSameDayVipShowDay)
                {
                    PlayerDataManager.Instance.DoneShowDayVip();
                }

                ResolveDayAwardLogic();
            }

            // Reset before the popup steps: the VIP step may set it, and the evaluation and
            // interstitial steps then stay quiet, so this order must hold.
            SaveDataManager.Instance.ShowOnePopUpDialog = false;
            ResolveVipDialogShowLogic();

            ResolveEvaluationShowLogic();
            ResolveInterstitialShowLogic();
        }
        else
        {
            //未创建角色，创建选手
            WelcomeDialog.Instance.Show(needAnim: true);
        }
    }


    /// <summary>
    /// 处理 VIP弹框业务逻辑
    /// </summary>
    private void ResolveVipDialogShowLogic()
    {
        //如果是 VIP 或者有超级礼包不处理
        if (SaveDataManager.Instance.IsVip
            || SaveDataManager.Instance.HasSuperPackageOrNoAdv)
        {
            return;
        }

        // The daily VIP prompt is only marked as done here; nothing is displayed for it.
        if (PlayerDataManager.Instance.IsNeedShowDayVip)
        {
            PlayerDataManager.Instance.DoneShowDayVip();
        }

        // The first-competition and win cases open the same dialog; each sets the shared flag and
        // is marked done so it fires once, and both can run in one call.
        if (PlayerDataManager.Instance.IsNeedShowFirstCompetitionVip)
        {
            SaveDataManager.Instance.ShowOnePopUpDialog = true;
            SuperPackageOrAdvDialog.Instance.SetSuperPackageOrNoAdv = true;
            SuperPackageOrAdvDialog.Instance.PlayAnimIn();

            PlayerDataManager.Instance.DoneShowFirstCompetitionVip();
        }

        if (PlayerDataManager.Instance.IsNeedShowDefeatVip)
        {
        }

        if (PlayerDataManager.Instance.IsNeedShowSuperPackageWhenWin)
        {
            SaveDataManager.Instance.ShowOnePopUpDialog = true;
            SuperPackageOrAdvDialog.Instance.SetSuperPackageOrNoAdv = true;
            SuperPackageOrAdvDialog.Instance.PlayAnimIn();
            PlayerDataManager.Instance.DoneSuperPackageWinPopUp();
        }
    }


    private void ResolveEvaluationShowLogic()
    {
        // Skipped whenever the VIP step opened a dialog during this startup.
        if (SaveDataManager.Instance.ShowOnePopUpDialog)
        {
            return;
        }

        PlayerDataManager.Instance.CheckFirstPopUpEvaluationDialog();

        if (PlayerDataManager.Instance.IsNeedShowEvaluationDialog)
        {
        }
    }


    private void ResolveInterstitialShowLogic()
    {
        //如果是 VIP 或者有超级礼包不处理
        if (SaveDataManager.Instance.IsVip
            || SaveDataManager.Instance.HasSuperPackageOrNoAdv)
        {
            return;
        }

        if (SaveDataManager.Instance.ShowOnePopUpDialog)
        {
            return;
        }

        // The win and defeat interstitials are independent checks, so both can show in one call;
        // each flag is marked done after its ad is requested.
        if (PlayerDataManager.Instance.IsNeedShowInterstitialWhenWin)
        {
            AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_SUCCESS);
            PlayerDataManager.Instance.DoneWinInterstitial();
        }

        if (PlayerDataManager.Instance.IsNeedShowDefeatVip)
        {
            AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_FAIL);
            PlayerDataManager.Instance.DoneShowDefeatVip();
        }
    }


    /// <summary>
    /// 处理昨日排名奖励弹窗
    /// </summary>
    private void ResolveDayAwardLogic()
    {
        // Marks the award as handled; no dialog is opened here.
        if (PlayerDataManager.Instance.HaveDayAward)
        {
            PlayerDataManager.Instance.DoneDayAward();
        }
    }



    /// <summary>
    /// 显示主菜单的选手
    /// </summary>
    /// <param name="boxerId"></param>
    public void ShowBoxerMain(int boxerId)
    {
        // The public methods below only forward to BoxerMainMenuManager, whose display positions
        // Awake has set.
        BoxerMainMenuManager.Instance.ShowBoxerMain(boxerId);
    }

    /// <summary>
    /// 设置拳套
    /// </summary>
    /// <param name="gloveId"></param>
    public void SetBoxerMainGloveSkin(int gloveId)
    {
        BoxerMainMenuManager.Instance.SetBoxerMainGloveSkin(gloveId);
    }
    /// <summary>
    /// 设置短裤
    /// </summary>
    /// <param name="shortId"></param>
    public void SetBoxerMainShortSkin(int shortId)
    {
        BoxerMainMenuManager.Instance.SetBoxerMainShortSkin(shortId);
    }

    /// <summary>
    /// 刷新选手的装扮
    /// </summary>
    public void ResetToShowCurBoxerSkin()
    {
        BoxerMainMenuManager.Instance.ResetToShowCurBoxerSkin();
    }

    private void OnDisable()
    {
        Debug.Log("+++ MainMenuStartIn.OnDisable");
		// Hides the video icon whenever the menu object is disabled.
		Adunion4Unity.Instance.HiddenVideoIcon();
    }
}
