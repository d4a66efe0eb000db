/*
 * Runs a three-step first-time flow of welcome, club creation and recruiting, each a sub dialog
 * bound to a child window of this panel. The steps are chained by animation events: when each in
 * clip ends, its sub dialog is made visible, and when each out clip ends, the next step's in clip
 * starts. The public Hide methods start the out clips. The last out clip hides this dialog, opens
 * the main menu and starts the guide if it is not finished. The setters collect the club data, and
 * CompleteCreate saves it and records when energy recovery starts.
 */
using UnityEngine;
/// <summary>
/// 欢迎对话框
/// </summary>
public class WelcomeDialog : BaseDialog<WelcomeDialog> {
    #region	Private Fields

    //动画名
    private const string ANIM_NAME_WELCOME_IN = "UI_WelcomWindow_In";
    private const string ANIM_NAME_WELCOME_OUT = "UI_WelcomWindow_Out";
    private const string ANIM_NAME_CREATE_CLUB_IN = "UI_CreateClubWindow_In";
    private const string ANIM_NAME_CREATE_CLUB_OUT = "UI_CreateClubWindow_Out";
    private const string ANIM_NAME_RECRUIT_IN = "UI_RecruitWindow_In";
    private const string ANIM_NAME_RECRUIT_OUT = "UI_RecruitWindow_Out";

    private WelcomeFirstInSubDialog _firstInSubDialog;
    private WelcomeCreateClubSubDialog _createClubSubDialog;
    private WelcomeRecruitSubDialog _recruitSubDialog;
    private Animation _anim;

    /// <summary>
    /// Filled by the setters and saved only by CompleteCreate; any value not set stays null, or 0
    /// for the boxer id.
    /// </summary>
    private string _clubName;
    private string _clubFlagIconPath;
    private string _clubColorIconPath;
    private int _firstBoxerId;
    #endregion

    #region  Override Methods

    /// <summary>
    /// 初始化
    /// </summary>
    public override void Init()
    {
        base.Init();

        _anim = PanelTran.GetComponent<Animation>();

        _firstInSubDialog = new WelcomeFirstInSubDialog();
        _firstInSubDialog.BindSubDialog(PanelTran.Find("WelcomWindow").gameObject);

        _createClubSubDialog = new WelcomeCreateClubSubDialog();
        _createClubSubDialog.BindSubDialog(PanelTran.Find("CreateClubWindow").gameObject);

        _recruitSubDialog = new WelcomeRecruitSubDialog();
        _recruitSubDialog.BindSubDialog(PanelTran.Find("RecruitWindow").gameObject);


        AnimationEventLoader mAnimateEvent = AnimationEventLoader.BuildBind(_anim);
        // The chain is: welcome in ends and shows welcome; welcome out starts create club; create
        // club in ends and shows it; create club out starts recruit; recruit in ends and shows it;
        // recruit out finishes the flow.
        mAnimateEvent.AddAnimationEvent(_anim.GetClip(ANIM_NAME_WELCOME_IN), 1F, VisibleWelcome);
        mAnimateEvent.AddAnimationEvent(_anim.GetClip(ANIM_NAME_WELCOME_OUT), 1F, ShowCreateClub);
        mAnimateEvent.AddAnimationEvent(_anim.GetClip(ANIM_NAME_CREATE_CLUB_IN), 1F, VisibleCreateClube);
        mAnimateEvent.AddAnimationEvent(_anim.GetClip(ANIM_NAME_CREATE_CLUB_OUT), 1F, ShowRecruit);
        mAnimateEvent.AddAnimationEvent(_anim.GetClip(ANIM_NAME_RECRUIT_IN), 1F, VisibleRecruit);
        mAnimateEvent.AddAnimationEvent(_anim.GetClip(ANIM_NAME_RECRUIT_OUT), 1F, OnCompleteCreate);

    }

    /// <summary>
    /// Shows after.
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        ShowWelcome();

    }

    public override void AfterHide()
    {
        base.AfterHide();
        // Hides all three sub dialogs so the flow can start from the welcome step if this dialog
        // is shown again.
        _firstInSubDialog.Hide();
        _createClubSubDialog.Hide();
        _recruitSubDialog.Hide();
    }




    #endregion


    #region 动画处理逻辑

    //对话框进入
    private void ShowWelcome()
    {
        _anim.Play(ANIM_NAME_WELCOME_IN);
        // The sub dialog is shown while its clip plays; SetVisble(true) follows only when the
        // clip's event fires.
        _firstInSubDialog.Show();

    }

    private void VisibleWelcome()
    {
        _firstInSubDialog.SetVisble(true);
    }

    //播放对话框动画
    public void HideWelcome()
    {
        // Starts the chain: once the welcome out clip fires its event, ShowCreateClub begins the
        // next step.
        _anim.Play(ANIM_NAME_WELCOME_OUT);
        _firstInSubDialog.Hide();
    }

    //创建界面出现.
    private void ShowCreateClub()
    {
        _anim.Play(ANIM_NAME_CREATE_CLUB_IN);
        _createClubSubDialog.Show();
    }

    private void VisibleCreateClube()
    {
        _createClubSubDialog.SetVisble(true);
    }

    public void HideCreateClub()
    {
        // When this out clip fires its event, ShowRecruit begins the recruit step.
        _anim.Play(ANIM_NAME_CREATE_CLUB_OUT);
        _createClubSubDialog.Hide();
    }

    //队员召集界面出现
    private void ShowRecruit()
    {
        _anim.Play(ANIM_NAME_RECRUIT_IN);
        _recruitSubDialog.Show();
    }


    private void VisibleRecruit()
    {
        _recruitSubDialog.SetVisble(true);
    }


    public void HideRecruit()
    {
        // When this out clip fires its event, OnCompleteCreate runs, which ends the flow.
        _anim.Play(ANIM_NAME_RECRUIT_OUT);
        _recruitSubDialog.Hide();
    }

    private void OnCompleteCreate()
    {
        // This dialog is hidden before the main menu is shown, and the guide is started only when
        // PlayerPrefsTools reports that it is not complete.
        Hide();
        MainMenuDialog.Instance.Show();

        if(!PlayerPrefsTools.IsCompleteGuide)
        {
            GuideDialog.Instance.StartGuideStartCompetition();
        }
    
    }


    #endregion 


    public void SetClubName(string name)
    {
        _clubName = name;
    }

    public void SetClubFlagIconPath(string path)
    {
        _clubFlagIconPath = path;
    }

    public void SetClubColorIconPath(string path)
    {
        _clubColorIconPath = path;
    }

    public void SetFirstBoxerId(int boxerId)
    {
        _firstBoxerId = boxerId;
    }
    /// <summary>
    /// Saves the collected club data but does not move the animation on; that is done separately
    /// through HideRecruit.
    /// </summary>
    public void CompleteCreate()
    {  
        SaveDataManager.Instance.CreateClub(_clubName, _clubFlagIconPath,_clubColorIconPath,_firstBoxerId);

        //记录能量恢复开始时间
        PlayerPrefsTools.SetLastRecoveryEnergyTimeStamp(UtilsTools.GetTimeNowTimeStamp());
        
    }

}
