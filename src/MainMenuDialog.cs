/*
 * Runs the main menu screen: top bar with money, energy and club level, a play view, three shop
 * tabs (boxer, glove, short) and settings. Init looks up every widget by path, sends all button
 * clicks to OnBtnClick and hooks the end of three animation clips. AfterShow refreshes the
 * displays, shows the play view, plays the entrance clip and subscribes to save-data and timer
 * events; AfterHide undoes those subscriptions. Opening a shop tab from the play view plays the
 * shop-in clip, and Back plays the shop-out clip. While a transition clip runs, a blocking canvas
 * group stops clicks, and the clip's end callback releases it. BindCamera must be called before
 * any shop transition or loading-tip call, because those use the menu camera without a null check.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 主菜单页面
/// </summary>
public class MainMenuDialog : BaseDialog<MainMenuDialog>
{
    //子页面类型
    public enum SubDialogType
    {
        /// <summary>
        /// ActiveSubDialogImg highlights a tab only for Boxer, Glove or Short; passing Play leaves
        /// all three tabs in their normal state.
        /// </summary>
        Play,
        Glove,
        Short,
        Boxer
    }

    #region UI组件
    private Button _btnBack;                                                //返回
    private Button _btnAddMoney;                                            //增加金钱
    private Button _btnAddEnergy;                                           //增加体力
    private Button _btnBoxerMenu;                                           //拳手菜单
    private Button _btnGloveMenu;                                           //拳套菜单
    private Button _btnShortMenu;                                           //短裤菜单
    private Button _btnSetting;                                             //设置

    private Text _txtMoney;                                                 //金钱数量
    private Text _txtEnergy;                                                //体力
    private Text _txtEnergyRecoveryTime;                                    //体力回复倒计时

    //角色商店菜单相关
    private GameObject _goGloveMenuNormal;                                  //手套菜单普通状态 ╮(╯╰)╭
    private GameObject _goShortMenuNormal;                                  //短裤菜单普通状态 ╮(╯╰)╭
    private GameObject _goBoxerMenuNormal;                                  //拳手菜单普通状态
    /// <summary>
    /// Each shop tab has a Normal and an Active image; ActiveSubDialogImg keeps exactly one image
    /// of each pair visible.
    /// </summary>
    private GameObject _goGloveMenuActive;                                  //手套菜单点击状态 ╮(╯╰)╭
    private GameObject _goShortMenuActive;                                  //短裤菜单点击状态 ╮(╯╰)╭
    private GameObject _goBoxerMenuActive;                                  //拳手菜单点击状态

    //俱乐部详细信息
    private Image _imgClubIcon;
    /// <summary>
    /// The flag background image; the club logo is its child. ShowClubInfo sets both sprites from
    /// paths in SaveDataManager.
    /// </summary>
    private Image _imgClubColor;
    private Text _txtClubRank;
    private Text _txtClubScore;
    private Text _txtClubLv;
    /// <summary>
    /// Filled image whose fillAmount is the club experience ratio; it gets a separate tint and a
    /// full bar at max club level.
    /// </summary>
    private Image _imgClubExpBar;
    private Button _btnOpenClubInfo;

    //第五次拳赛结束界面
    private GameObject _fiveStarWind;
    /// <summary>
    /// The five-star window is deactivated on every AfterShow; its two buttons route through
    /// OnBtnClick like the others.
    /// </summary>
    private Button _btnFiveStarWind;
    private Button _btnCloseFiveStarWind;
    private Text _txtFiveStarAward;

    //去广告界面
    private GameObject _goNoAdv;
    /// <summary>
    /// Opens SuperPackageOrAdvDialog. The whole NoAdv group is hidden when the purchase flag is
    /// already set, or through HideNoAdvIcon.
    /// </summary>
    private Button _btnNoAdv;

    //子页面拳手属性更新 ╮(╯╰)╭
    private MainMenuBoxerInfo _mainMenuBoxerInfo;
    //选择子菜单 "比赛"
    private MainMenuPlaySubDialog _playSubDialog;
    //拳手商店菜单
    private MainMenuBoxerSubDialog _boxerSubDialog;
    //手套商店菜单
    private MainMenuGloveSubDialog _gloveSubDialog;
    //短裤商店菜单
    private MainMenuShortSubDialog _shortSubDialog;
    //游戏设置菜单 ╮(╯╰)╭
    private MainMenuOptionSubDialog _optionSubDialog;

    /// <summary>
    /// blocksRaycasts is turned on while the entrance, shop-in and shop-out clips play, so a click
    /// cannot start a second transition mid-animation; each clip's end callback turns it off again.
    /// </summary>
    private CanvasGroup _canvasGroupSubDialogBlocking;                      //屏蔽UI
    #endregion

    //相机相关
    private MainMenuCamera _cameraMaineMenu;
    /// <summary>
    /// Only one of the two cameras is kept active. Either may be null, and the show methods check
    /// for that.
    /// </summary>
    private Camera _cameraReady;
    //动画相关
    private Animation _anim;
    /// <summary>
    /// Built in Init to call OnPlayDialogInEnd, OnPlayShopInEnd and OnPlayShopOutEnd when their
    /// clips finish; those callbacks are what release the input block.
    /// </summary>
    private AnimationEventLoader _animEventLoader;
    /// <summary>
    /// These names must match clips on the panel's Animation; Init fetches three of them with
    /// GetClip to attach end events.
    /// </summary>
    private const string ANIM_NAME_MAIN_IN = "UI_MainMenu_In";          //进场
    private const string ANIM_NAME_COMPETITION = "UI_MainMenu_BtnCompetition";//比赛缩放
    private const string ANIM_NAME_SHOP_IN = "UI_MainMenu_Shop_In";//进场
    private const string ANIM_NAME_SHOP_OUT = "UI_MainMenu_Shop_Out";//退出
    //MainMenu主场景开始动画 ╮(╯╰)╭
    private MainMenuStartIn _mainMenuStartIn;

    //加载拳手提示相关
    private Animation _animLoadingBoxerTips;
    /// <summary>
    /// Anchor points under the battle view and the info (shop) view; SetLoadingBoxerTipsPos moves
    /// the loading tip between them.
    /// </summary>
    private Transform _posLoadingBoxerTipsMain;
    private Transform _posLoadingBoxerTipsShop;
    /// <summary>
    /// Transitions deactivate the tip object, so this flag records that it should be visible, and
    /// the end callbacks re-enable it when set.
    /// </summary>
    private bool isShowLoadingBoxerTips = false;                            //是否在显示加载提示 ╮(╯╰)╭
    private const string ANIM_NAME_LOADING_BOXER = "UI_MainMenuLoadingBoxer";//进场

    //返回键计时相关
    private float _firstEscapeTime;
    /// <summary>
    /// While _firstEscape is true, Update adds frame time to _firstEscapeTime and clears both once
    /// the total passes GameConfig.EscapeInterval.
    /// </summary>
    private bool _firstEscape;

    //字体颜色相关
    private Color _colorMaxClubLvBar = new Color(240f/255, 113f/255, 45f/255);
    /// <summary>
    /// Used for the experience bar below max level; at max level the bar takes the orange-toned
    /// colour above.
    /// </summary>
    private Color _colorClubExpBar = Color.white;

    /// <summary>
    /// Must run before AfterShow. Every path must exist in the panel prefab: Find returns null for
    /// a missing child, and calling GetComponent on that null throws.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _btnBack = PanelTran.Find("Top/BtnBack").GetComponent<Button>();
        _btnAddMoney = PanelTran.Find("Top/MoneyInfo/BtnAddMoney").GetComponent<Button>();
        _btnAddEnergy = PanelTran.Find("Top/EnergyInfo/BtnAddEnergy").GetComponent<Button>();
        _btnBoxerMenu = PanelTran.Find("Top/BtnBoxer").GetComponent<Button>();
        _btnGloveMenu = PanelTran.Find("Top/BtnGloves").GetComponent<Button>();
        _btnShortMenu = PanelTran.Find("Top/BtnShort").GetComponent<Button>();
		_btnSetting = PanelTran.Find("Top/BtnSetting").GetComponent<Button>();
        _txtMoney = PanelTran.Find("Top/MoneyInfo/TxtMoney").GetComponent<Text>();
        _txtEnergy = PanelTran.Find("Top/EnergyInfo/TxtEnergyCount").GetComponent<Text>();
        _txtEnergyRecoveryTime = PanelTran.Find("Top/EnergyInfo/TxtRecoveryTime").GetComponent<Text>();

        //拳套、短裤、拳手菜单按钮状态信息
        _goBoxerMenuActive = PanelTran.Find("Top/BtnBoxer/ImgActive").gameObject;
        _goGloveMenuActive = PanelTran.Find("Top/BtnGloves/ImgActive").gameObject;
        _goShortMenuActive = PanelTran.Find("Top/BtnShort/ImgActive").gameObject;
        _goBoxerMenuNormal = PanelTran.Find("Top/BtnBoxer/ImgNormal").gameObject;
        _goGloveMenuNormal = PanelTran.Find("Top/BtnGloves/ImgNormal").gameObject;
        _goShortMenuNormal = PanelTran.Find("Top/BtnShort/ImgNormal").gameObject;

        //子页面屏蔽UI相关
        _canvasGroupSubDialogBlocking = PanelTran.Find("SubDialogBlocking").GetComponent<CanvasGroup>();

        //第五次拳赛相关 ╮(╯╰)╭
        _fiveStarWind =PanelTran.Find("FiveStarWind").gameObject; 
        _btnFiveStarWind = PanelTran.Find("FiveStarWind/BtnFiveStar").GetComponent<Button>();
        _btnCloseFiveStarWind = PanelTran.Find("FiveStarWind/BtnClose").GetComponent<Button>();
        _txtFiveStarAward = PanelTran.Find("FiveStarWind/BtnFiveStar/TxtAward").GetComponent<Text>();

        _goNoAdv = PanelTran.Find("NoAdv").gameObject;
        _btnNoAdv = PanelTran.Find("NoAdv/BtnNoAdv").GetComponent<Button>();

        //加载相关
        _posLoadingBoxerTipsMain = PanelTran.Find("BattleSubDialog/LoadingBoxerPos01");
        _posLoadingBoxerTipsShop = PanelTran.Find("InfoSubDialog/LoadingBoxerPos02");
        _animLoadingBoxerTips = PanelTran.Find("LoadingResourceTips").GetComponent<Animation>();

        //俱乐部相关
		_imgClubIcon = PanelTran.Find("Top/ClubInfo/IconClubFlag/ClubLogo").GetComponent<Image>();
		_imgClubColor = PanelTran.Find("Top/ClubInfo/IconClubFlag").GetComponent<Image>();
		_txtClubRank = PanelTran.Find("Top/ClubInfo/TxtRank").GetComponent<Text>();
		_txtClubScore = PanelTran.Find("Top/ClubInfo/TxtRank/Rank").GetComponent<Text>();
		_txtClubLv = PanelTran.Find("Top/ClubInfo/LevelBar/Level/TxtLevel").GetComponent<Text>();
		_imgClubExpBar = PanelTran.Find("Top/ClubInfo/LevelBar/Bar").GetComponent<Image>();
		_btnOpenClubInfo = PanelTran.Find("Top/ClubInfo/BtnOpenClubInfo").GetComponent<Button>();

		//Vip图片相关。 ╮(╯╰)╭ 经历广告的摧残，团队决定不做这个功能！
        _VipShow = PanelTran.Find("Top/VipShow").gameObject;

        //动画相关
        _anim = PanelTran.GetComponent<Animation>();
        
        //拳手详细资料 ╮(╯╰)╭ 根据需求配置
        _mainMenuBoxerInfo = new MainMenuBoxerInfo(
            PanelTran.Find("InfoSubDialog/MainMenuBoxerInfo").gameObject
            );

        //初始化子菜单资料
        _playSubDialog = new MainMenuPlaySubDialog();
		// Glove, short and boxer all bind the same InfoSubDialog root and share one view. That is
		// why opening one of them hides the other two.
		_playSubDialog.BindSubDialog(PanelTran.Find("BattleSubDialog").gameObject);
        _boxerSubDialog = new MainMenuBoxerSubDialog();
		_boxerSubDialog.BindSubDialog(PanelTran.Find("InfoSubDialog").gameObject);
        _gloveSubDialog = new MainMenuGloveSubDialog();
		_gloveSubDialog.BindSubDialog(PanelTran.Find("InfoSubDialog").gameObject);
        _shortSubDialog = new MainMenuShortSubDialog();
        _shortSubDialog.BindSubDialog(PanelTran.Find("InfoSubDialog").gameObject);
		_optionSubDialog = new MainMenuOptionSubDialog();
        _optionSubDialog.BindSubDialog(PanelTran.Find("OptionSubDialog").gameObject);

        //绑定提供子菜单刷新拳手信息的界面
        _boxerSubDialog.BindMainMenuPropertyInfo(_mainMenuBoxerInfo);
        _gloveSubDialog.BindMainMenuPropertyInfo(_mainMenuBoxerInfo);
        _shortSubDialog.BindMainMenuPropertyInfo(_mainMenuBoxerInfo);

        //绑定点击事件
        _btnAddEnergy.onClick.AddListener(() => { OnBtnClick(_btnAddEnergy); });
        _btnAddMoney.onClick.AddListener(() => { OnBtnClick(_btnAddMoney); });
        _btnBack.onClick.AddListener(() => { OnBtnClick(_btnBack); });
        _btnBoxerMenu.onClick.AddListener(() => { OnBtnClick(_btnBoxerMenu); });
        _btnGloveMenu.onClick.AddListener(() => { OnBtnClick(_btnGloveMenu); });
        _btnSetting.onClick.AddListener(() => { OnBtnClick(_btnSetting); });
        _btnShortMenu.onClick.AddListener(() => { OnBtnClick(_btnShortMenu); });
        _btnOpenClubInfo.onClick.AddListener(() => { OnBtnClick(_btnOpenClubInfo); });
        _btnFiveStarWind.onClick.AddListener(() => { OnBtnClick(_btnFiveStarWind); });
        _btnCloseFiveStarWind.onClick.AddListener(() => { OnBtnClick(_btnCloseFiveStarWind); });
        _btnNoAdv.onClick.AddListener(() => { OnBtnClick(_btnNoAdv); });

        //绑定动画事件
        _animEventLoader = AnimationEventLoader.BuildBind(_anim);
        _animEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_MAIN_IN), 1, OnPlayDialogInEnd);
        _animEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_SHOP_IN), 1, OnPlayShopInEnd);
        _animEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_SHOP_OUT), 1, OnPlayShopOutEnd);
    }

    /// <summary>
    /// Runs each time the dialog is shown. It refreshes every display before the entrance clip
    /// starts, so the values are correct while the clip plays.
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();

        ShowVip();//检查是否显示VIP图片 ╮(╯╰)╭
        // Paired with CloseEnergyRecoveryLogic in AfterHide, so energy recovery runs only while
        // this dialog is shown.
        PlayerDataManager.Instance.OpenEnergyRecoveryLogic();
        _animLoadingBoxerTips.gameObject.SetActive(false);
        ShowCameraMainMenu();
        ShowMoney();
        ShowEnery();
        ShowClubInfo();
        // The play view is the default on each show. PlayDialogIn then blocks input until
        // OnPlayDialogInEnd.
        _playSubDialog.Show();
        PlayDialogIn();

        _fiveStarWind.SetActive(false);

        //是否已经购买了超值大礼包
        if (SaveDataManager.Instance.HasSuperPackageOrNoAdv)
        {
            // Hides the NoAdv offer when the save data says the package or no-ads purchase is
            // already owned.
            _goNoAdv.SetActive(false);
        }

        //注册时间
        SaveDataManager.Instance.OnMoneyRefreshEvent += ShowMoney;
        // Matched by the -= calls in AfterHide. Without them, repeated show and hide cycles would
        // stack duplicate handlers.
        SaveDataManager.Instance.OnEneryRefreshEvent += ShowEnery;

        // Update is driven by this event, not by Unity, so it runs only between AfterShow and
        // AfterHide.
        UITimerManager.Instance.UpdateDelegateEvent += Update;
    }

    /// <summary>
    /// Hides all five sub-dialogs without checking their visibility, then removes the event
    /// handlers added in AfterShow.
    /// </summary>
    public override void AfterHide()
    {
        base.AfterHide();
        _playSubDialog.Hide();
        _gloveSubDialog.Hide();
        _shortSubDialog.Hide();
        _boxerSubDialog.Hide();
        _optionSubDialog.Hide();

        SaveDataManager.Instance.OnMoneyRefreshEvent -= ShowMoney;
        SaveDataManager.Instance.OnEneryRefreshEvent -= ShowEnery;
        PlayerDataManager.Instance.CloseEnergyRecoveryLogic();

        UITimerManager.Instance.UpdateDelegateEvent -= Update;
    }

    /// <summary>
    /// Called each frame through UITimerManager. It refreshes the recovery countdown, handles the
    /// Escape key and advances the escape timer.
    /// </summary>
    public override void Update()
    {
        base.Update();

        ShowRecoveryEnergyTime();

        // Escape opens the exit prompt only when no dialog other than the main menu is visible, so
        // Escape inside a popup does not trigger it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (IsOnlyShowMainmenuDialog())
            {
				AlneNorAdManager.Instance.ShowExit ();  
            }
        }

        if (_firstEscape)
        {
            _firstEscapeTime += Time.deltaTime;

            if (_firstEscapeTime > GameConfig.EscapeInterval)
            {
                _firstEscape = false;
                _firstEscapeTime = 0;
            }
        }
    }

    /// <summary>
    /// 展现俱乐部信息 ╮(╯╰)╭
    /// </summary>
    public void ShowClubInfo()
    {
        // The rank label comes from the language table; the level and score are plain integer
        // strings.
        _txtClubRank.text = LanguageManager.Instance.GetValue(1009014);//排名
        _txtClubLv.text = SaveDataManager.Instance.CurClubLv.ToString();
        _txtClubScore.text = SaveDataManager.Instance.CurClubScore.ToString();

        _imgClubIcon.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubLogoIconPath);
        _imgClubColor.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubColorPath);

        // At max club level the bar is drawn full in the max-level colour, and experience is not
        // read.
        if (SaveDataManager.Instance.IsMaxClubLv)
        {
            _imgClubExpBar.color = _colorMaxClubLvBar;
            _imgClubExpBar.fillAmount = 1;
        }
        else
        {
            _imgClubExpBar.color = _colorClubExpBar;
            //此时需要展现经验条 与当前经验情况 ╮(╯╰)╭
            int upClubExp = SaveDataManager.Instance.CurUpClubExp;
            // The float cast avoids integer division. For example, 30 of 120 experience gives
            // 0.25, whereas 30/120 in integers would be 0.
            _imgClubExpBar.fillAmount = SaveDataManager.Instance.CurClubExp / (float)upClubExp;
        }
    }

    /// <summary>
    /// 展现金钱 ╮(╯╰)╭
    /// </summary>
    private void ShowMoney()
    {
        // Called on show and on every OnMoneyRefreshEvent.
        _txtMoney.text = FormatMoney(SaveDataManager.Instance.Money);
    }

    /// <summary>
    /// 展现耐力值 ╮(╯╰)╭
    /// </summary>
    private void ShowEnery()
    {
        // Called on show and on every OnEneryRefreshEvent.
        _txtEnergy.text = FormatEnery(SaveDataManager.Instance.Energy);
    }

    /// <summary>
    /// 格式化金钱显示 ╮(╯╰)╭
    /// </summary>
    /// <returns>The money.</returns>
    /// <param name="money">Money.</param>
    private string FormatMoney(int money)
    {
		// N0 inserts group separators with no decimals, so 1234567 shows as 1,234,567 in a culture
		// that uses commas.
		return string.Format("{0:N0}", money);
    }
    /// <summary>
    /// 格式化体力耗能显示 ╮(╯╰)╭
    /// </summary>
    /// <returns>The enery.</returns>
    /// <param name="enery">Enery.</param>
    private string FormatEnery(int enery)
    {
        // Shows current over maximum; if GameConfig.MAX_ENERGY were 30, an energy of 7 would show
        // as "7/30".
        return enery.ToString() + "/" + GameConfig.MAX_ENERGY;
    }



    /// <summary>
    /// 绑定相机 ╮(╯╰)╭
    /// </summary>
    /// <param name="cameraMainMenu">Camera main menu.</param>
    public void BindCamera(MainMenuCamera cameraMainMenu, Camera cameraReady)
    {
        // Set from outside, and needed before PlayShopIn, PlayShopOut or the loading-tip methods,
        // which use _cameraMaineMenu directly.
        _cameraMaineMenu = cameraMainMenu;
        _cameraReady = cameraReady;
    }
    /// <summary>
    /// 展现MainMenu主界面相机
    /// </summary>
    public void ShowCameraMainMenu()
    {
        // Each camera switch deactivates the other camera first and skips any camera that was
        // never bound.
        if (_cameraReady != null)
        {
            _cameraReady.gameObject.SetActive(false);
        }
        if (_cameraMaineMenu != null)
        {
            _cameraMaineMenu.gameObject.SetActive(true);
        }
    }
    /// <summary>
    /// 展现Ready界面相机
    /// </summary>
    public void ShowCameraReady()
    {
        if (_cameraMaineMenu != null)
        {
            _cameraMaineMenu.gameObject.SetActive(false);
        }
        if (_cameraReady != null)
        {
            _cameraReady.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 展现或隐藏角色
    /// </summary>
    /// <param name="isVisible">最终是否可见 ╮(╯╰)╭</param>
    public void SetCameraMainMenuRoleCullingMaskVisible(bool isVisible)
    {
        // Hides or shows the role layer on the menu camera; used while the loading tip covers the
        // boxer.
        _cameraMaineMenu.SetRoleCullingVisible(isVisible);
    }

    /// <summary>
    /// 绑定MainMenu主场景开始动画 ╮(╯╰)╭
    /// </summary>
    /// <param name="mainMenuStartIn">Main menu in comm.</param>
    public void BindMainMenuStartInComm(MainMenuStartIn mainMenuStartIn)
    {
        _mainMenuStartIn = mainMenuStartIn;
    }

    /// <summary>
    /// 播放MainMenu主界面进场动画
    /// </summary>
    private void PlayDialogIn()
    {
        // Starts the entrance clip, hides the tip, moves it to the main anchor and blocks input
        // until OnPlayDialogInEnd.
        _anim.Play(ANIM_NAME_MAIN_IN);
        _animLoadingBoxerTips.gameObject.SetActive(false);
        SetLoadingBoxerTipsPos(_posLoadingBoxerTipsMain);
        SetSubDialogBlockingVisble(true);
    }

    /// <summary>
    /// MainMenu主界面进场动画播放结束
    /// </summary>
    private void OnPlayDialogInEnd()
    {
        // Releases input, then starts the competition-button loop; the tip is shown again only if
        // a load is still pending.
        SetSubDialogBlockingVisble(false);
        PlayCompetitionAnim();

        if (isShowLoadingBoxerTips)
        {
            _animLoadingBoxerTips.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 播放比赛按钮滚动动画
    /// </summary>
    private void PlayCompetitionAnim()
    {
        _anim.Play(ANIM_NAME_COMPETITION);
    }

    /// <summary>
    /// 播放商店进场动画
    /// </summary>
    private void PlayShopIn()
    {
        // Blocks input first, then starts the UI clip and the camera move together. The tip moves
        // to the shop anchor but stays hidden until the clip ends.
        SetSubDialogBlockingVisble(true);
        _anim.Play(ANIM_NAME_SHOP_IN);
        _animLoadingBoxerTips.gameObject.SetActive(false);
        SetLoadingBoxerTipsPos(_posLoadingBoxerTipsShop);
        _cameraMaineMenu.PlayShowViewAnim();
    }

    /// <summary>
    /// 商店进场动画播放结束
    /// </summary>
    private void OnPlayShopInEnd()
    {
        // The play view is hidden only after the shop-in clip finishes, so it stays visible during
        // the transition.
        SetSubDialogBlockingVisble(false);
        _playSubDialog.Hide();
        if (isShowLoadingBoxerTips)
        {
            _animLoadingBoxerTips.gameObject.SetActive(true);
        }
    }

    /// <summary>
    /// 播放商店离场动画
    /// </summary>
    private void PlayShopOut()
    {
        // Back already re-showed the play view, so it is visible while this clip and the camera
        // return play.
        SetSubDialogBlockingVisble(true);
        _anim.Play(ANIM_NAME_SHOP_OUT);
        _cameraMaineMenu.PlayBackOriginalViewAnim();
    }

    /// <summary>
    /// 商店离场动画播放结束
    /// </summary>
    private void OnPlayShopOutEnd()
    {
        // The shop views are hidden only after the out clip finishes, so they stay visible while
        // it plays.
        SetSubDialogBlockingVisble(false);
        PlayCompetitionAnim();
        HideShopDialog();
    }

    /// <summary>
    /// 激活菜单资源 ╮(╯╰)╭ 
    /// </summary>
    public void ActiveSubDialogImg(SubDialogType subDialogType)
    {
        // Resets all three tabs to normal, so the switch below only has to turn on the one
        // selected tab.
        _goBoxerMenuActive.SetActive(false);
        _goGloveMenuActive.SetActive(false);
        _goShortMenuActive.SetActive(false);
        _goBoxerMenuNormal.SetActive(true);
        _goGloveMenuNormal.SetActive(true);
        _goShortMenuNormal.SetActive(true);

        switch (subDialogType)
        {
            case SubDialogType.Boxer:
                _goBoxerMenuActive.SetActive(true);
                _goBoxerMenuNormal.SetActive(false);
                break;
            case SubDialogType.Glove:
                _goGloveMenuActive.SetActive(true);
                _goGloveMenuNormal.SetActive(false);
                break;
            case SubDialogType.Short:
                _goShortMenuActive.SetActive(true);
                _goShortMenuNormal.SetActive(false);
                break;
        }
    }

    /// <summary>
    /// 隐藏三个商店菜单项，main menu界面缩小时，设置⬅
    /// </summary>
    public void HideShopDialog()
    {
        // Each shop view is hidden only if it reports itself visible.
        if (_boxerSubDialog.IsVisble)
        {
            _boxerSubDialog.Hide();
        }
        if (_gloveSubDialog.IsVisble)
        {
            _gloveSubDialog.Hide();
        }
        if (_shortSubDialog.IsVisble)
        {
            _shortSubDialog.Hide();
        }
    }

    //****************************************************************************************************
    //****************************************************************************************************
    //****************************************************************************************************

    /// <summary>
    /// 子界面屏蔽UI显示状态
    /// </summary>
    /// <param name="isVisble"></param>
    private void SetSubDialogBlockingVisble(bool isVisble)
    {
        _canvasGroupSubDialogBlocking.blocksRaycasts = isVisble;
    }

    private void SetLoadingBoxerTipsPos(Transform parent)
    {
        // SetParent keeps the world position by default, so the local position is then zeroed to
        // snap the tip onto the new anchor.
        _animLoadingBoxerTips.transform.SetParent(parent);
        _animLoadingBoxerTips.transform.localPosition = Vector3.zero;
    }

    #region 按钮点击事件


    /// <summary>
    /// 按钮点击事件处理
    /// </summary>
    /// <param name="btn"></param>
    private void OnBtnClick(Button btn)
    {
        // Back returns from a shop: it shows the play view first, then plays the shop-out clip,
        // whose end callback hides the shop views.
        if (btn == _btnBack)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            _playSubDialog.Show();
            PlayShopOut();
        }
        else if (btn == _btnAddEnergy)
        {
            //花钱买体力
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<TipsDialog>.Instance.BuyEnergyTips();
        }
        else if (btn == _btnAddMoney)
        {
            //花钱买钻石
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<TipsDialog>.Instance.BuyMoneyTips();
        }
        else if (btn == _btnBoxerMenu)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            // Read before the views change. The shop-in transition runs only when coming from the
            // play view; switching between shop tabs just swaps the content of the shared view.
            bool lastPlaySubDialogIsVisble = _playSubDialog.IsVisble;
            _shortSubDialog.Hide();
            _gloveSubDialog.Hide();
            _boxerSubDialog.Show();

            //只有点击PlaySubDialog才会播放动画
            if (lastPlaySubDialogIsVisble)
            {
                PlayShopIn();
            }
        }
        else if (btn == _btnGloveMenu)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            bool lastPlaySubDialogIsVisble = _playSubDialog.IsVisble;
            _boxerSubDialog.Hide();
            _shortSubDialog.Hide();
            _gloveSubDialog.Show();
            //只有点击PlaySubDialog才会播放动画
            if (lastPlaySubDialogIsVisble)
            {
                PlayShopIn();
            }
        }
        else if (btn == _btnShortMenu)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            bool lastPlaySubDialogIsVisble = _playSubDialog.IsVisble;
            _boxerSubDialog.Hide();
            _gloveSubDialog.Hide();
            _shortSubDialog.Show();
            //只有点击PlaySubDialog才会播放动画
            if (lastPlaySubDialogIsVisble)
            {
                PlayShopIn();
            }
        }
        else if (btn == _btnSetting)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            _optionSubDialog.Show();
        }
        else if (btn == _btnOpenClubInfo)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // Plays the club info dialog's entrance and sets its hierarchy with the arguments true
            // and 0, then records an analytics event named "RankNum".
            BaseDialog<ClubInfoDialog>.Instance.PlayAnimDialogIn();
            BaseDialog<ClubInfoDialog>.Instance.SetHierarchy(true, 0);
            
            LorroFenAdManager.Instance.OnEvent("RankNum");
        }
        else if (btn == _btnCloseFiveStarWind)
        {
            CloseFiveStarWind();
        }
        else if (btn == _btnNoAdv)
        {
			// Sets SetSuperPackageOrNoAdv on the shared SuperPackageOrAdvDialog to false before
			// playing its entrance animation.
			BaseDialog <SuperPackageOrAdvDialog>.Instance.SetSuperPackageOrNoAdv = false;
			BaseDialog <SuperPackageOrAdvDialog>.Instance.PlayAnimIn();
        }
    }

    #endregion

    #region 加载尸体提示 ╮(╯╰)╭


    /// <summary>
    /// Returns early when the Animation is null or destroyed, using Unity's bool conversion.
    /// Otherwise it records the pending state, plays the tip and hides the boxer through the camera
    /// culling mask.
    /// </summary>
    public void ShowLoadingBoxerTips()
    {
        if (!_animLoadingBoxerTips)
        {
            return;
        }

        isShowLoadingBoxerTips = true;
        _animLoadingBoxerTips.Play(ANIM_NAME_LOADING_BOXER);
        _animLoadingBoxerTips.gameObject.SetActive(true);
        SetCameraMainMenuRoleCullingMaskVisible(false);
    }

    /// <summary>
    /// Reverses ShowLoadingBoxerTips: clears the flag, stops and hides the tip, and shows the boxer
    /// layer again.
    /// </summary>
    public void HideLoadingBoxerTips()
    {
        if (!_animLoadingBoxerTips)
        {
            return;
        }

        isShowLoadingBoxerTips = false;
        _animLoadingBoxerTips.Stop();
        _animLoadingBoxerTips.gameObject.SetActive(false);
        SetCameraMainMenuRoleCullingMaskVisible(true);
    }

    /// <summary>
    /// 展现体力回复倒计时 ╮(╯╰)╭
    /// </summary>
    private void ShowRecoveryEnergyTime()
    {
        //满体力
        if (SaveDataManager.Instance.IsFullEnergy)
        {
            // At full energy the countdown is replaced by a fixed localized string.
            _txtEnergyRecoveryTime.text = LanguageManager.Instance.GetValue(1001036);
        }
        else
        {
            // The remaining seconds are formatted as mm:ss and inserted into a localized template.
            _txtEnergyRecoveryTime.text = LanguageManager.Instance.GetValueToFormat(1001035,
                FormatSecondToMinSec(PlayerDataManager.Instance.RecoveryEnergySecond));
        }
    }

    /// <summary>
    /// 将传入的秒数转换到分秒显示 ╮(╯╰)╭ 
    /// </summary>
    /// <returns>The second to minute.</returns>
    /// <param name="seconds">Seconds.</param>
    private string FormatSecondToMinSec(int second)
    {
        // For example, 125 seconds gives 2 minutes and 5 seconds, shown as "02:05". Minutes are
        // not capped, so 6000 seconds shows as "100:00".
        int min = second / 60;
        int sec = second % 60;

        string showStr = string.Empty;
        if (min < 10)
        {
            showStr += "0" + min;
        }else
        {
            showStr += min;
        }
        showStr += ":";
        if (sec < 10)
        {
            showStr += "0" + sec;
        }else
        {
            showStr += sec;
        }
        return showStr;
    }

    //****************************************************************************************************
    //****************************************************************************************************
    //****************************************************************************************************

    /// <summary>
    /// 检查是否需要显示指定界面 ╮(╯╰)╭
    /// </summary>
    private void CheckToShowFiveStarWind()
    {

    }

    /// <summary>
    /// 关闭五星拳赛大师界面 ╮(╯╰)╭
    /// </summary>
    private void CloseFiveStarWind()
    {
    }

    /// <summary>
    /// 当前是否只显示了MianMenu主界面
    /// </summary>
    /// <returns><c>true</c> if this instance is only show mainmenu dialog; otherwise, <c>false</c>.</returns>
    private bool IsOnlyShowMainmenuDialog()
    {
        // Checks every registered dialog and stops at the first visible one that is not the main
        // menu. It returns true when no other dialog is visible, including when the dictionary is
        // empty.
        foreach (IBaseDialog dialog in UIManager.Instance.DicDialogs.Values)
        {
            if (dialog.IsVisble)
            {
                if (dialog.DialogType != UIDialogType.MainMenu)
                {
                    return false;
                }
            }
        }
        return true;
    }

    #endregion

    #region 改动

    /// <summary>
    /// Lets other code hide the no-ads offer, for example after a purchase made while this menu is
    /// open.
    /// </summary>
    public void HideNoAdvIcon()
    { 
        _goNoAdv.SetActive (false); 
    }

    #endregion

    #region VIP 显示 临时更改的地方  ╮(╯╰)╭

    GameObject _VipShow;

    public void ShowVip()
    {
        // Called from AfterShow, so the VIP object is deactivated each time the menu is shown.
        _VipShow.SetActive(false);
    }

    #endregion
}
