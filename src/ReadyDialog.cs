/*
 * Runs the pre-fight screen that sets the player's boxer against the enemy before a match scene
 * loads. When shown, it fills two ReadyDialogBoxerInfo panels from SaveDataManager and
 * ContentManager. It also has BoxerMainMenuManager stage both boxers and hooks Update into
 * UITimerManager, so a camera's render texture appears in a RawImage once BindReadyCamera has
 * supplied that camera. The intro animation keeps the click button disabled until the intro's end
 * event fires; a click then plays the outro, whose end event calls ShowScene on the loader.
 * BindLoader must run before the player clicks, or the click does nothing.
 */
using UnityEngine;
using UnityEngine.UI;


public class ReadyDialog : BaseDialog<ReadyDialog>
{

    #region 私有字段


    /// <summary>
    /// Clip names looked up on the panel's own Animation; Init attaches events at the end of both
    /// clips, so renaming a clip in the asset breaks GetClip and the event binding.
    /// </summary>
    private const string ANIM_NAME_IN = "UI_Ready_In";
    private const string ANIM_NAME_OUT = "UI_Ready_Out";

    /// <summary>
    /// Prompt clip played on the Txt_ClickToNext child in AfterShow and stopped in AfterHide.
    /// </summary>
    private const string ANIM_CLICK_TO_NEXT = "ReadyClickToNext";

    /// <summary> 动画组件。 </summary>
    private Animation _animDialog;

    /// <summary>
    /// Animation on the same child as _txtClickToNext, played and stopped separately from the panel
    /// animation.
    /// </summary>
    private Animation _animClickToNext;

    /// <summary> 准备界面相机。 </summary>
    private Camera _readyCamera;

    /// <summary> 蓝方信息。 </summary>
    private ReadyDialogBoxerInfo _blueInfo;
    /// <summary> 红方信息。 </summary>
    private ReadyDialogBoxerInfo _redInfo;

    /// <summary> 显示拳手图片。 </summary>
    private RawImage _rawImage;

    /// <summary> 场景加载器。 </summary>
    private SceneLoader _loader;

    /// <summary>
    /// Full-screen click target; it stays disabled from CanvasShowLogic until OnAnimInEnd, and is
    /// disabled again by a click, so the button cannot start the outro twice.
    /// </summary>
    private Button _btnClickIn;

    /// <summary>  渲染相机图片。 </summary>
    private RenderTexture _texBoxerRender;


    private Text _txtBattleDes;
    private Text _txtClickToNext;
    private Text _txtVs;
    private Text _txtRound;
    private Text _txtPlayerRank;
    private Text _txtEnemyRank;

    #endregion




    #region 重写基类方法

    public override void Init()
    {
        base.Init();

        // Every lookup here is by child path, so a renamed child makes Find return null and the
        // GetComponent call after it fail.
        _animClickToNext = PanelTran.Find("Txt_ClickToNext").GetComponent<Animation>();

        _animDialog = PanelTran.GetComponent<Animation>();
        _blueInfo = new ReadyDialogBoxerInfo(PanelTran.Find("PlayerInfo"));
        _redInfo = new ReadyDialogBoxerInfo(PanelTran.Find("EnemyInfo"));
        _btnClickIn = PanelTran.Find("Btn_ClickIn").GetComponent<Button>();
        _rawImage = PanelTran.Find("RawImgBoxer").GetComponent<RawImage>();

        _txtBattleDes = PanelTran.Find("Txt_Des").GetComponent<Text>();
        _txtClickToNext = PanelTran.Find("Txt_ClickToNext").GetComponent<Text>();
        _txtVs = PanelTran.Find("Center/Txt_VS").GetComponent<Text>();
        _txtRound = PanelTran.Find("Center/Txt_Round").GetComponent<Text>();
        _txtPlayerRank = PanelTran.Find("PlayerInfo/TxtRank").GetComponent<Text>();
        _txtEnemyRank = PanelTran.Find("EnemyInfo/TxtRank").GetComponent<Text>();

        // The lambda passes the button itself so OnBtnClick can tell which control fired.
        _btnClickIn.onClick.AddListener(() => OnBtnClick(_btnClickIn));

        // Events sit at time 1 of each clip: the intro's re-enables the button, the outro's hands
        // off to the scene loader.
        AnimationEventLoader loader = AnimationEventLoader.BuildBind(_animDialog);
        loader.AddAnimationEvent(_animDialog.GetClip(ANIM_NAME_IN), 1, OnAnimInEnd);
        loader.AddAnimationEvent(_animDialog.GetClip(ANIM_NAME_OUT), 1, OnAnimOutEnd);
    }

    public override void CanvasShowLogic()
    {
        base.CanvasShowLogic();
        // Disabled before the intro plays so a tap during the entrance is ignored; OnAnimInEnd
        // turns it back on.
        _btnClickIn.enabled = false;
        _animDialog.Play(ANIM_NAME_IN);
    }

    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();
        // Hiding plays the same outro clip as a click, so OnAnimOutEnd, and with it
        // _loader.ShowScene, also runs on this path.
        _animDialog.Play(ANIM_NAME_OUT);
    }

    public override void AfterShow()
    {
        base.AfterShow();
        // 显示Banner广告
        AlneNorAdManager.Instance.ShowBanner(AlneNorSdk.TOP, AlneNorSdk.PAGE_MAIN);

        UISounds.Instance.PlaySound(UISounds.UISoundType.ReadyNarrate,0f);

        // Stops the menu music and starts the cheer track for this screen.
        MainMenuSounds.Instance.StopBgm();
        UISounds.Instance.PlayBgmCheer();


        // Kept inactive until Update finds a bound ready camera, so the image only appears once it
        // has the camera's texture.
        _rawImage.gameObject.SetActive(false);

        _animClickToNext.Play(ANIM_CLICK_TO_NEXT);

        // Player side: name and club data come from the current save, and the three equipment ids
        // let ReadyDialogBoxerInfo look up contents and sum their stats.
        JsonBoxerInfo blueBoxer = SaveDataManager.Instance.CurBoxerInfo;
        string blueClubName = SaveDataManager.Instance.CurClubName;
        string blueClubIconPath = SaveDataManager.Instance.CurClubLogoIconPath;
        string blueClubColorPath = SaveDataManager.Instance.CurClubColorPath;
        int blueClubScore = SaveDataManager.Instance.CurClubScore;
        _blueInfo.ShowInfo(blueBoxer.Name, blueClubName, blueClubIconPath, blueClubColorPath, blueClubScore, blueBoxer.BoxerId, blueBoxer.GloveId, blueBoxer.ShortId);


        BoxerMainMenuManager.Instance.ShowBlueReadyBoxer(blueBoxer.BoxerId,blueBoxer.GloveId,blueBoxer.ShortId);

        // Enemy side: the four stats are read as finished totals from the save, and only the club
        // id is resolved to a ClubContent for its name, logo and colour paths.
        string redName = SaveDataManager.Instance.CurEnemyName;
        int redBoxerId = SaveDataManager.Instance.CurEnemyBoxerId;
        int redGloveId = SaveDataManager.Instance.CurEnemyGloveId;
        int redShortId = SaveDataManager.Instance.CurEnemyShortId;
        int redClubScore = SaveDataManager.Instance.CurEnemyClubInfo.Score;

        int vit = SaveDataManager.Instance.EnemyVit;
        int str = SaveDataManager.Instance.EnemyStr;
        int sta = SaveDataManager.Instance.EnemySta;
        int spe = SaveDataManager.Instance.EnemySpe;

        ClubContent enemyClub = ContentManager.Instance.FindContent<ClubContent>(SaveDataManager.Instance.CurEnemyClubInfo.ClubId, ContentManager.Instance.DicClubContents);
        _redInfo.ShowInfo(redName, enemyClub, redClubScore, redBoxerId, vit, str, sta, spe);
        BoxerMainMenuManager.Instance.ShowRedReadyBoxer(redBoxerId, redGloveId, redShortId);

        // Paired with the removal in AfterHide; each show adds one subscription, so skipping the
        // removal would leave Update running after the dialog hides and double it on the next
        // show.
        UITimerManager.Instance.UpdateDelegateEvent += Update;

        _txtClickToNext.text = LanguageManager.Instance.GetValue(1007001);
        _txtVs.text = LanguageManager.Instance.GetValue(1007003);
        _txtRound.text = LanguageManager.Instance.GetValue(1007004);
        // Localized format string filled with the two boxer names, player first.
        _txtBattleDes.text = LanguageManager.Instance.GetValueToFormat(1007002, blueBoxer.Name, redName);
        _txtPlayerRank.text = LanguageManager.Instance.GetValue(1009014);
        // Both sides use the same localized rank label.
        _txtEnemyRank.text = LanguageManager.Instance.GetValue(1009014);
    }

    public override void AfterHide()
    {
        base.AfterHide();

        _animClickToNext.Stop();

        // Removes the subscription added in AfterShow.
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
        // 隐藏Banner广告
        AlneNorAdManager.Instance.HideBanner();


    }

    /// <summary>
    /// Runs on each UITimerManager tick while shown. Once _readyCamera is set, it reassigns the
    /// camera's target texture every tick and activates the image the first time, so the camera may
    /// be bound before or after AfterShow.
    /// </summary>
    public override void Update()
    {
        base.Update();
        // 持续更新库里图片
        if (_readyCamera != null)
        {
            _rawImage.texture = _readyCamera.targetTexture;
            if (!_rawImage.gameObject.activeSelf)
            {
                _rawImage.gameObject.SetActive(true);
            }
        }
    }

    #endregion


    #region 动画回调事件

    /// <summary>
    /// Intro end event: only from here on can the button be used.
    /// </summary>
    private void OnAnimInEnd()
    {
        _btnClickIn.enabled = true;
    }

    /// <summary>
    /// Outro end event; ShowScene runs on whichever loader BindLoader stored last.
    /// </summary>
    private void OnAnimOutEnd()
    {
        _loader.ShowScene();
    }
    #endregion




    /// <summary>
    /// 绑定皮肤和准备界面相机。
    /// </summary>
    public void BindSkinAndCamera(BoxerSkin blueSkin, BoxerSkin redSkin, Camera readyCamera)
    {
        
    }

    /// <summary>
    /// 绑定准备界面相机。
    /// </summary>
    public void BindReadyCamera(Camera readyCamera)
    {
        // Stored for Update, which shows this camera's output through _rawImage.
        _readyCamera = readyCamera;

        // The texture is created once, at the screen size of the first bind and with a 32-bit
        // depth buffer, and reused by later binds; a later change of screen size does not resize
        // it.
        if (_texBoxerRender == null)
        {
            _texBoxerRender = new RenderTexture(Screen.width, Screen.height, 32, RenderTextureFormat.ARGB32, RenderTextureReadWrite.Default);
        }

        // From here the camera renders into the texture instead of the screen.
        readyCamera.targetTexture = _texBoxerRender;
    }


    /// <summary> 绑定场景加载器。 </summary>
    public void BindLoader(SceneLoader loader)
    {
        // Required before a click can start the outro; OnBtnClick ignores clicks while this is
        // null.
        _loader = loader;
    }


    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClickIn)
        {
            // Without a loader the click is ignored and the button stays enabled.
            if (_loader != null)
            {
                // Disabled first so repeated taps during the outro cannot restart it.
                _btnClickIn.enabled = false;
                _animDialog.Play(ANIM_NAME_OUT);
            }
        }

    }


    /// <summary>
    /// 拳手信息界面类。
    /// </summary>
    class ReadyDialogBoxerInfo
    {

        /// <summary>
        /// One side's panel root (PlayerInfo or EnemyInfo); every lookup in Init is relative to it,
        /// so both sides need the same child hierarchy.
        /// </summary>
        private Transform _root;

        private Text _txtName;
        private Image _imgFlag;
        private Text _txtRankScore;
        private Text _txtClubName;
        private Image _imgClubFlag;
        private Image _imgClubColor;


        /// <summary>
        /// One bar per stat, each tied to its PropertyType so ShowProperty picks the matching
        /// title.
        /// </summary>
        private ReadyDialogBoxerProperty _vitPropertyInfo;
        private ReadyDialogBoxerProperty _strPropertyInfo;
        private ReadyDialogBoxerProperty _staPropertyInfo;
        private ReadyDialogBoxerProperty _spePropertyInfo;

        public ReadyDialogBoxerInfo(Transform root)
        {
            _root = root;

            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            _txtName = _root.Find("Txt_Name").GetComponent<Text>();
            _imgFlag = _root.Find("ImgFlag").GetComponent<Image>();
            _txtClubName = _root.Find("TxtClubName").GetComponent<Text>();
            _txtRankScore = _root.Find("TxtRank/Rank").GetComponent<Text>();
            _imgClubFlag = _root.Find("IconClubFlag/ClubLogo").GetComponent<Image>();
            _imgClubColor = _root.Find("IconClubFlag").GetComponent<Image>();

            _vitPropertyInfo = new ReadyDialogBoxerProperty(PropertyType.Vitality, _root.Find("VitalityInfo"));
            _strPropertyInfo = new ReadyDialogBoxerProperty(PropertyType.Strength, _root.Find("StrengthInfo"));
            _staPropertyInfo = new ReadyDialogBoxerProperty(PropertyType.Stamina, _root.Find("StaminaInfo"));
            _spePropertyInfo = new ReadyDialogBoxerProperty(PropertyType.Speed, _root.Find("SpeedInfo"));
        }

        /// <summary>
        /// 展示信息（三个装备Content）
        /// </summary>
        private void ShowInfo(string name, string clubName, string pathClubFlag, string pathClubColor,int clubScore, BoxerContent boxerContent, GloveContent gloveContent, ShortContent shortContent)
        {
            SetNameAndClubInfo(name, clubName, pathClubFlag, pathClubColor, clubScore, boxerContent);

            // Shown stats are the sums over boxer, glove and shorts, e.g. vitality 10 + 3 + 2
            // shows 15.
            int vit = boxerContent.Vitality + gloveContent.Vitality + shortContent.Vitality;
            int str = boxerContent.Strength + gloveContent.Strength + shortContent.Strength;
            int sta = boxerContent.Stamina + gloveContent.Stamina + shortContent.Stamina;
            int spe = boxerContent.Speed + gloveContent.Speed + shortContent.Speed;

            SerBoxerPropertyInfo(vit, str, sta, spe);
        }

        /// <summary>
        /// 展示信息（属性值）
        /// </summary>
        private void ShowInfo(string name, string clubName,string pathClubFlag,string pathClubColor, int clubScore, BoxerContent boxerContent, int vit, int str, int sta, int spe)
        {
            // NPC path: stats are shown exactly as passed in, with no equipment lookup.
            SetNameAndClubInfo(name, clubName, pathClubFlag, pathClubColor, clubScore, boxerContent);

            SerBoxerPropertyInfo(vit, str, sta, spe);
        }

        /// <summary>
        /// 姓名
        /// </summary>
        private void SetNameAndClubInfo(string name, string clubName, string pathClubFlag, string pathClubColor, int clubScore, BoxerContent boxerContent)
        {
            _txtName.text = name;
            _txtClubName.text = clubName;
            _txtRankScore.text = clubScore.ToString();
            // The boxer's flag comes from its content, while the club logo and colour sprites use
            // the paths passed in.
            _imgFlag.sprite = UITools.LoadSprite(boxerContent.FlagIconPath);
            _imgClubFlag.sprite = UITools.LoadSprite(pathClubFlag);
            _imgClubColor.sprite = UITools.LoadSprite(pathClubColor);
        }


        /// <summary>
        /// 设置属性信息
        /// </summary>
        private void SerBoxerPropertyInfo(int vit, int str, int sta, int spe)
        {
            _vitPropertyInfo.ShowProperty(vit);
            _strPropertyInfo.ShowProperty(str);
            _staPropertyInfo.ShowProperty(sta);
            _spePropertyInfo.ShowProperty(spe);
        }

        /// <summary>
        /// 展示信息（玩家数据）
        /// </summary>
        public void ShowInfo(string name, string clubName,string pathClubFlag,string pathClubColor, int clubScore, int boxerId, int gloveId, int shortId)
        {
            ContentManager contentMgr = ContentManager.Instance;

            // Player entry point: the three ids are resolved to contents, and the call below,
            // taking contents rather than ints, resolves to the summing overload.
            BoxerContent boxerContent = contentMgr.FindContent<BoxerContent>(boxerId, contentMgr.DicBoxerContents);
            GloveContent gloveContent = contentMgr.FindContent<GloveContent>(gloveId, contentMgr.DicGlovesContents);
            ShortContent shortContent = contentMgr.FindContent<ShortContent>(shortId, contentMgr.DicShortsContents);

            ShowInfo(name, clubName,pathClubFlag,pathClubColor,clubScore, boxerContent, gloveContent, shortContent);

        }

        /// <summary>
        /// 展示信息（NPC数据(属性直接传值,避免过多的Content获取)）
        /// </summary>
        public void ShowInfo(string name,ClubContent clubContent, int clubScore, int boxerId, int vit, int str, int sta, int spe)
        {
            ContentManager contentMgr = ContentManager.Instance;

            // Only the boxer content is fetched, for its flag; the club name is localized from the
            // club's NameId, and the logo and bottom colour paths come from the club content.
            BoxerContent boxerContent = contentMgr.FindContent<BoxerContent>(boxerId, contentMgr.DicBoxerContents);

            string clubName = LanguageManager.Instance.GetValue(clubContent.NameId);

            ShowInfo(name, clubName, clubContent.LogoIconPath, clubContent.BottomColorPath, clubScore, boxerContent, vit, str, sta, spe);
        }

    }


    /// <summary>
    /// 拳手属性方法类。
    /// </summary>
    class ReadyDialogBoxerProperty
    {
        /// <summary>
        /// Hex colour applied only to the numeric part of the value text.
        /// </summary>
        private const string COLOR_PROPERTY = "#DE542AFF";

        private Transform _root;

        private Text _txtTitle;
        private Image _imgProcBottom;
        private Image _imgProc;
        private Text _txtValue;

        private FilledHorizontalImgBar _filledHorizontalImgBar;

        private PropertyType _propertyType;

        public ReadyDialogBoxerProperty(PropertyType propertyType, Transform root)
        {
            _propertyType = propertyType;
            _root = root;

            Init();
        }

        /// <summary>
        /// 初始化
        /// </summary>
        private void Init()
        {
            _txtTitle = _root.Find("Txt_Title").GetComponent<Text>();
            _imgProcBottom = _root.Find("Img_BottomBar").GetComponent<Image>();
            _imgProc = _root.Find("Img_ValueBar").GetComponent<Image>();
            _txtValue = _root.Find("Txt_Value").GetComponent<Text>();

            // Bar length is taken from the bottom bar's width, so a full fill spans the background
            // track.
            _filledHorizontalImgBar = new FilledHorizontalImgBar(_imgProc, _imgProcBottom.rectTransform.sizeDelta.x);
        }

        /// <summary>
        /// 展示属性值
        /// </summary>
        public void ShowProperty(int property)
        {
            _txtValue.text = FormatProperty(property);

            // The float cast avoids integer division: with a maximum of 100, a value of 45 fills
            // 0.45 instead of 0.
            _filledHorizontalImgBar.SetFillAmount((float)property / GameConfig.MAX_PROPERTY_VALUE);

            // The title is set again on every call; a PropertyType outside these four leaves it
            // unchanged.
            switch (_propertyType)
            {
                case PropertyType.Vitality:
                    _txtTitle.text = LanguageManager.Instance.GetValue(3001001);
                    break;
                case PropertyType.Strength:
                    _txtTitle.text = LanguageManager.Instance.GetValue(3001002);
                    break;
                case PropertyType.Stamina:
                    _txtTitle.text = LanguageManager.Instance.GetValue(3001003);
                    break;
                case PropertyType.Speed:
                    _txtTitle.text = LanguageManager.Instance.GetValue(3001004);
                    break;
            }
        }

        /// <summary>
        /// 属性值格式化
        /// </summary>
        private string FormatProperty(int propertyValue)
        {
            // Only the value is coloured and then "/" and the maximum are appended, e.g. 45 with a
            // maximum of 100 reads 45/100 with just the 45 coloured.
            string str = propertyValue.ToString();
            str = UITools.SetTxtContentColor(COLOR_PROPERTY, str);
            str = str + "/" + GameConfig.MAX_PROPERTY_VALUE;
            return str;
        }
    }
}
