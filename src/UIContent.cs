/*
 * Holds one shared registry mapping UI dialog and component enum values to resource paths, plus
 * the canvas and event system paths. For each dialog, Init registers its path, calls CreateDialog
 * on that dialog's BaseDialog singleton, and passes the singleton to UIManager. GetDialogPath and
 * GetComPath read the maps back and throw for a key that was never added. Instance builds an empty
 * object on first access, so Init must run before the path getters return anything. Clear drops
 * the shared reference so the next access starts from an empty registry.
 */
using System;
using System.Collections.Generic;
public class UIContent
{
    private static UIContent _instance = null;
    /// <summary>
    /// Guards creation of _instance in the Instance getter.
    /// </summary>
    private static readonly object _lock = new object();
    private string _canvasPath;
    private string _eventSystemPath;

    /// <summary>
    /// One path per enum key. A second add for the same key is ignored, so the first path
    /// registered stays.
    /// </summary>
    private Dictionary<UIDialogType, string> _dicPath = new Dictionary<UIDialogType, string>();
    private Dictionary<UIComType, string> _dicComPath = new Dictionary<UIComType, string>();


    /// <summary>
    /// Creating an object directly gives a separate, empty registry that Instance never returns.
    /// </summary>
    public UIContent()
    {

    }
    /// <summary>
    /// Double-checked locking: the outer null test skips the lock once the instance exists. The
    /// inner test stops two threads that both passed the outer test from each creating an instance.
    /// </summary>
    public static UIContent Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new UIContent();
                    }
                }

            }

            return _instance;
        }
    }

    /// <summary>
    /// Null until Init assigns it; the same holds for EventSystemPath.
    /// </summary>
    public string CanvasPath
    {
        get
        {
            return _canvasPath;
        }
    }

    public string EventSystemPath
    {
        get
        {
            return _eventSystemPath;
        }
    }

    /// <summary>
    /// Every dialog block runs AddDialogPath, then CreateDialog, then AddDialogToDic. So a type's
    /// path is in the map before its dialog is created, and the dialog is created before UIManager
    /// receives it. A second Init call keeps the existing paths but repeats CreateDialog and
    /// AddDialogToDic for every dialog.
    /// </summary>
    public void Init()
    {
        _canvasPath = "UIDialog/UICanvas";
        _eventSystemPath = "UIDialog/EventSystem";

        //添加面板路径及创建面板对象。
        AddDialogPath(UIDialogType.MainMenu, "UIDialog/MainMenuDialog");
        BaseDialog<MainMenuDialog>.Instance.CreateDialog(UIDialogType.MainMenu);
        UIManager.Instance.AddDialogToDic(BaseDialog<MainMenuDialog>.Instance);

        AddDialogPath(UIDialogType.Match, "UIDialog/MatchDialog");
        BaseDialog<MatchDialog>.Instance.CreateDialog(UIDialogType.Match);
        UIManager.Instance.AddDialogToDic(BaseDialog<MatchDialog>.Instance);

        AddDialogPath(UIDialogType.Ready, "UIDialog/ReadyDialog");
        BaseDialog<ReadyDialog>.Instance.CreateDialog(UIDialogType.Ready);
        UIManager.Instance.AddDialogToDic(BaseDialog<ReadyDialog>.Instance);

        AddDialogPath(UIDialogType.Battle, "UIDialog/BattleDialog");
        BaseDialog<BattleDialog>.Instance.CreateDialog(UIDialogType.Battle);
        UIManager.Instance.AddDialogToDic(BaseDialog<BattleDialog>.Instance);

        AddDialogPath(UIDialogType.Settle, "UIDialog/SettleDialog");
        BaseDialog<SettleDialog>.Instance.CreateDialog(UIDialogType.Settle);
        UIManager.Instance.AddDialogToDic(BaseDialog<SettleDialog>.Instance);

        AddDialogPath(UIDialogType.Curtain, "UIDialog/CurtainDialog");
        BaseDialog<CurtainDialog>.Instance.CreateDialog(UIDialogType.Curtain);
        UIManager.Instance.AddDialogToDic(BaseDialog<CurtainDialog>.Instance);

        AddDialogPath(UIDialogType.Round, "UIDialog/RoundDialog");
        BaseDialog<RoundDialog>.Instance.CreateDialog(UIDialogType.Round);
        UIManager.Instance.AddDialogToDic(BaseDialog<RoundDialog>.Instance);

        // Enum names and resource names need not match: ScoreBoard loads SettlementDialog, and
        // further down Advertisement loads AdvDialog and Vip loads SuperStarClubDialog.
        AddDialogPath(UIDialogType.ScoreBoard, "UIDialog/SettlementDialog");
        BaseDialog<ScoreBoardDialog>.Instance.CreateDialog(UIDialogType.ScoreBoard);
        UIManager.Instance.AddDialogToDic(BaseDialog<ScoreBoardDialog>.Instance);

        AddDialogPath(UIDialogType.Tips, "UIDialog/TipsDialog");
        BaseDialog<TipsDialog>.Instance.CreateDialog(UIDialogType.Tips);
        UIManager.Instance.AddDialogToDic(BaseDialog<TipsDialog>.Instance);

        AddDialogPath(UIDialogType.Welcome, "UIDialog/WelcomeDialog");
        BaseDialog<WelcomeDialog>.Instance.CreateDialog(UIDialogType.Welcome);
        UIManager.Instance.AddDialogToDic(BaseDialog<WelcomeDialog>.Instance);

        AddDialogPath(UIDialogType.ClubInfo, "UIDialog/ClubInfoDialog");
        BaseDialog<ClubInfoDialog>.Instance.CreateDialog(UIDialogType.ClubInfo);
        UIManager.Instance.AddDialogToDic(BaseDialog<ClubInfoDialog>.Instance);

        AddDialogPath(UIDialogType.Pause, "UIDialog/PauseDialog");
        BaseDialog<PauseDialog>.Instance.CreateDialog(UIDialogType.Pause);
        UIManager.Instance.AddDialogToDic(BaseDialog<PauseDialog>.Instance);

        AddDialogPath(UIDialogType.MakeSure, "UIDialog/MakeSureDialog");
        BaseDialog<MakeSureDialog>.Instance.CreateDialog(UIDialogType.MakeSure);
        UIManager.Instance.AddDialogToDic(BaseDialog<MakeSureDialog>.Instance);

        AddDialogPath(UIDialogType.RankAwardInfo, "UIDialog/RankAwardInfoDialog");
        BaseDialog<RankAwardInfoDialog>.Instance.CreateDialog(UIDialogType.RankAwardInfo);
        UIManager.Instance.AddDialogToDic(BaseDialog<RankAwardInfoDialog>.Instance);

        AddDialogPath(UIDialogType.Advertisement, "UIDialog/AdvDialog");
        BaseDialog<AdvertisementDialog>.Instance.CreateDialog(UIDialogType.Advertisement);
        UIManager.Instance.AddDialogToDic(BaseDialog<AdvertisementDialog>.Instance);

        AddDialogPath(UIDialogType.Recharge, "UIDialog/RechargeDialog");
        BaseDialog<RechargeDialog>.Instance.CreateDialog(UIDialogType.Recharge);
        UIManager.Instance.AddDialogToDic(BaseDialog<RechargeDialog>.Instance);

        AddDialogPath(UIDialogType.Guide, "UIDialog/GuideDialog");
        BaseDialog<GuideDialog>.Instance.CreateDialog(UIDialogType.Guide);
        UIManager.Instance.AddDialogToDic(BaseDialog<GuideDialog>.Instance);

        AddDialogPath(UIDialogType.Vip, "UIDialog/SuperStarClubDialog");
        BaseDialog<VipDialog>.Instance.CreateDialog(UIDialogType.Vip);
        UIManager.Instance.AddDialogToDic(BaseDialog<VipDialog>.Instance);

        AddDialogPath(UIDialogType.Bonus, "UIDialog/BonusDialog");
        BaseDialog<BonusDialog>.Instance.CreateDialog(UIDialogType.Bonus);
        UIManager.Instance.AddDialogToDic(BaseDialog<BonusDialog>.Instance);


        AddDialogPath(UIDialogType.Evaluation, "UIDialog/EvaluationDialog");
        BaseDialog<EvaluationDialog>.Instance.CreateDialog(UIDialogType.Evaluation);
        UIManager.Instance.AddDialogToDic(BaseDialog<EvaluationDialog>.Instance);

        AddDialogPath(UIDialogType.Redeem, "UIDialog/RedeemDialog");
        BaseDialog<RedeemDialog>.Instance.CreateDialog(UIDialogType.Redeem);
        UIManager.Instance.AddDialogToDic(BaseDialog<RedeemDialog>.Instance);

        AddDialogPath(UIDialogType.AboutUs, "UIDialog/AboutUsDialog");
        BaseDialog<AboutUsDialog>.Instance.CreateDialog(UIDialogType.AboutUs);
        UIManager.Instance.AddDialogToDic(BaseDialog<AboutUsDialog>.Instance);

        AddDialogPath(UIDialogType.Inform, "UIDialog/InformDialog");
        BaseDialog<InformDialog>.Instance.CreateDialog(UIDialogType.Inform);
        UIManager.Instance.AddDialogToDic(BaseDialog<InformDialog>.Instance);

        // The SuperPackage key is served by the SuperPackageOrAdvDialog class, which is a
        // different class from the AdvertisementDialog used for the Advertisement key.
        AddDialogPath(UIDialogType.SuperPackage, "UIDialog/SuperPackageDialog");
        BaseDialog<SuperPackageOrAdvDialog>.Instance.CreateDialog(UIDialogType.SuperPackage);
        UIManager.Instance.AddDialogToDic(BaseDialog<SuperPackageOrAdvDialog>.Instance);



        //添加UI组件路径。
        AddComPath(UIComType.BoxerItem, "UIComponet/BoxerItem");
        // Components only get paths here. Unlike the dialogs above, nothing is created or handed
        // to UIManager for them.
        AddComPath(UIComType.GloveItem, "UIComponet/GlovesItem");
        AddComPath(UIComType.ShortItem, "UIComponet/ShortsItem");

        AddComPath(UIComType.ClubCreateFlagItem, "UIComponet/ClubCreateFlagItem");
        AddComPath(UIComType.ClubCreateColorItem, "UIComponet/ClubCreateColorItem");
        AddComPath(UIComType.ClubCreateBoxerItem, "UIComponet/ClubCreateBoxerItem");
        AddComPath(UIComType.ClubRankInfoItem, "UIComponet/ClubRankInfoItem");

        AddComPath(UIComType.RankAwardItem, "UIComponet/RankAwardItem");
        AddComPath(UIComType.RankAwardInfoItem, "UIComponet/RankAwardInfoItem");

        AddComPath(UIComType.RechargeItem, "UIComponet/RechargeItem");
        AddComPath(UIComType.MessageItem, "UIComponet/MessageItem");

    }

    /// <summary>
    /// A repeated key returns early instead of reaching Dictionary.Add, which would throw on a
    /// duplicate. The later path is dropped without any signal.
    /// </summary>
    private void AddDialogPath(UIDialogType key, string path)
    {
        if (_dicPath.ContainsKey(key))
        {
            return;
        }

        _dicPath.Add(key, path);
    }

    /// <summary>
    /// Throws a plain Exception naming the missing type rather than returning null. A dialog type
    /// with no AddDialogPath call in Init therefore fails at lookup time, not at registration.
    /// </summary>
    public string GetDialogPath(UIDialogType uiDialogType)
    {

        if (_dicPath.ContainsKey(uiDialogType))
        {
            return _dicPath[uiDialogType];
        }

        throw new Exception("UIContent未绑定" + uiDialogType + "面板路径");

    }

    /// <summary>
    /// Public, unlike AddDialogPath, so callers can register component paths after Init, under the
    /// same rule that the first path for a key stays.
    /// </summary>
    public void AddComPath(UIComType key, string path)
    {
        if (_dicComPath.ContainsKey(key))
        {
            return;
        }

        _dicComPath.Add(key, path);
    }



    /// <summary>
    /// Same contract as GetDialogPath: a known key returns its path, and an unknown key throws with
    /// the type in the message.
    /// </summary>
    public string GetComPath(UIComType comType)
    {
        if (_dicComPath.ContainsKey(comType))
        {
            return _dicComPath[comType];
        }

        throw new Exception("UIContent未绑定" + comType + "路径");
    }

    /// <summary>
    /// Only the static reference is reset. The old object's maps are left as they were, and the
    /// dialogs it created stay with UIManager. The next Instance call yields a new, empty registry
    /// that needs Init again.
    /// </summary>
    public void Clear()
    {
        _instance = null;
    }

}
