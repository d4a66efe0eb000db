/*
 * Shows the player's club summary dialog. AfterShow fills texts, icons and the exp bar from
 * SaveDataManager and language lookups, then builds one ranking row per club and one award row per
 * rank-score award. Init must run first, because it finds every child widget by path and binds the
 * close button and the end-of-out-clip event. Closing plays the out animation, whose end event
 * hides the dialog, and may request an interstitial ad. The row lists are filled in AfterShow and
 * emptied by RecycleCom, and GetRankAward claims an award in save data before raising
 * AfterGetRankAwardEvent.
 */
using System;
using System.Collections.Generic;
using AdUnionPlugin;
using UnityEngine;
using UnityEngine.UI;

public class ClubInfoDialog : BaseDialog<ClubInfoDialog>
{
    private const string ANIM_DIALOG_IN = "UI_ClubInfo_In";
    private const string ANIM_DIALOG_OUT = "UI_ClubInfo_Out";

    /// <summary>
    /// 领奖事件
    /// </summary>
    public event GetRankAwardEventHandle AfterGetRankAwardEvent;

    // 标题（俱乐部信息）
    private Text _txtTitleTop;
    // 排行榜标题（前排显示，实力排名）
    private Text _txtTitleRank;
    // 俱乐部名称
    private Text _txtClubName;
    // 俱乐部等级标题（文本：俱乐部等级）
    private Text _txtClubLvTitle;
    // 俱乐部等级
    private Text _txtClubLv;
    // 俱乐部经验
    private Text _txtClubExp;
    // 俱乐部排名
    private Text _txtClubRank;
    // 俱乐部积分显示
    private Text _txtClubScore;
    // 俱乐部胜率
    private Text _txtClubWinRateTitle;
    // 俱乐部胜率
    private Text _txtClubWinRate;
    // 明星选手胜率
    private Text _txtSuperStarTitle;
    // 明星选手胜率
    private Text _txtSuperStarWinRate;

    // 俱乐部旗帜
    private Image _imgClubFlag;
    // 俱乐部颜色
    private Image _imgClubColor;
    // 明星选手
    private Image _imgSuperStarBoxer;
    // 俱乐部经验条
    private Image _imgClubExp;

    private Button _btnClose;
    /// <summary>
    /// Animation on the panel root that plays both the in and out clips; the out clip carries the
    /// event that hides the dialog.
    /// </summary>
    private Animation _anim;
    // 窗口的CanvasGroup，用于控制动画时屏蔽或开启按钮
    public CanvasGroup _windowCanavsGroup;

    // 排行榜各格子生成的根节点
    public Transform _clubRankItemRoot;
    // 领奖各格子生成的根节点
    private Transform _rankAwarditemRoot;

    /// <summary>
    /// Rows created in AfterShow are kept here so that RecycleCom can recycle each one and then
    /// empty the lists.
    /// </summary>
    private List<ClubRankInfoItem> _listClubRankInfoItems = new List<ClubRankInfoItem>();
    private List<RankAwardItem> _listRankAwardItems = new List<RankAwardItem>();

    public override void Init()
    {
        base.Init();

        // Each lookup uses a fixed path under the panel; if a node is renamed or moved, Find
        // returns null and the chained GetComponent throws, so these paths must follow the prefab
        // hierarchy.
        _txtTitleTop = PanelTran.Find("Window/Content/TxtTitle1").GetComponent<Text>();
        _txtTitleRank = PanelTran.Find("Window/Content/TxtTitle2").GetComponent<Text>();
        _txtClubName = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtClubName").GetComponent<Text>();
        _txtClubLvTitle = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtLevel").GetComponent<Text>();
        _txtClubLv = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtLevel/Level").GetComponent<Text>();
        _txtClubExp = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/TxtLevel/Level/Exp").GetComponent<Text>();
        _txtClubRank = PanelTran.Find("Window/Content/ClubInfo/TxtRank").GetComponent<Text>();
        _txtClubScore = PanelTran.Find("Window/Content/ClubInfo/TxtRank/Rank").GetComponent<Text>();
        _txtClubWinRateTitle = PanelTran.Find("Window/Content/ClubInfo/TxtClubWinRate").GetComponent<Text>();
        _txtClubWinRate = PanelTran.Find("Window/Content/ClubInfo/TxtClubWinRate/WinRate").GetComponent<Text>();
        _txtSuperStarTitle = PanelTran.Find("Window/Content/ClubInfo/TxtRoleWinRate").GetComponent<Text>();
        _txtSuperStarWinRate = PanelTran.Find("Window/Content/ClubInfo/TxtRoleWinRate/WinRate").GetComponent<Text>();

        _imgClubFlag = PanelTran.Find("Window/Content/ClubInfo/IconClubFlag/ClubLogo").GetComponent<Image>();
        _imgClubColor = PanelTran.Find("Window/Content/ClubInfo/IconClubFlag").GetComponent<Image>();
        _imgSuperStarBoxer = PanelTran.Find("Window/Content/ClubInfo/ImgMask/ImgIcon").GetComponent<Image>();
        _imgClubExp = PanelTran.Find("Window/Content/ClubInfo/ClubInfo/LevelBar/Bar").GetComponent<Image>();

        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent< Button>();
        _windowCanavsGroup = PanelTran.Find("Window").GetComponent<CanvasGroup>();
        _clubRankItemRoot = PanelTran.Find("Window/Content/Scroll View/Viewport/Content");
        _rankAwarditemRoot = PanelTran.Find("Window/Content/RankGiftInfo");

        _anim = PanelTran.GetComponent<Animation>();
        AnimationEventLoader animEvents = AnimationEventLoader.BuildBind(_anim);
        // Registers OnAnimDialogOutEnd on the out clip at position 1.0, so Hide runs from the
        // animation and not at the moment close is pressed.
        animEvents.AddAnimationEvent(_anim.GetClip(ANIM_DIALOG_OUT), 1.0f, OnAnimDialogOutEnd);

        // The lambda passes the button itself so that OnBtnClick can tell which button fired.
        _btnClose.onClick.AddListener(() =>{ OnBtnClick(_btnClose); });
    }

    public override void AfterShow()
    {
        Debug.Log("+++ ClubInfoDialog.AfterShow");
        base.AfterShow();
        Adunion4Unity.Instance.HiddenVideoIcon();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);

        _txtTitleTop.text = LanguageManager.Instance.GetValue(1009001); // 俱乐部信息
        _txtTitleRank.text = LanguageManager.Instance.GetValue(1009007); // 实力顶尖的俱乐部排行
        _txtClubRank.text = LanguageManager.Instance.GetValue(1009014); // 俱乐部排名
        _txtClubLvTitle.text = LanguageManager.Instance.GetValue(1009003); // 俱乐部等级
        _txtClubWinRateTitle.text = LanguageManager.Instance.GetValue(1009004); // 俱乐部胜率
        _txtSuperStarTitle.text = LanguageManager.Instance.GetValue(1009005); // 明星选手胜率

        // 俱乐部名
        _txtClubName.text = SaveDataManager.Instance.CurClubName;
        // （等级）
        _txtClubLv.text = SaveDataManager.Instance.CurClubLv.ToString();
        // 经验条
        _imgClubExp.fillAmount = (float)SaveDataManager.Instance.CurClubExp / SaveDataManager.Instance.CurUpClubExp;
        // 积分
        _txtClubScore.text = SaveDataManager.Instance.CurClubScore.ToString();
        // （经验）
        _txtClubExp.text = LanguageManager.Instance.GetValueToFormat(1009008, SaveDataManager.Instance.CurClubExp.ToString(), SaveDataManager.Instance.CurUpClubExp.ToString());

        // 图标
        _imgClubColor.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubColorPath);
        _imgClubFlag.sprite = UITools.LoadSprite(SaveDataManager.Instance.CurClubLogoIconPath);

        // （胜率）
        int winCount;
        int totalCount;
        // Both counts come back through out parameters; a total of zero means the club has no
        // recorded matches.
        SaveDataManager.Instance.GetClubWinAndTotalCount(out winCount, out totalCount);
        // With a zero total, a fixed text is shown in place of a percentage, so the division below
        // never runs with a zero divisor.
        if (totalCount == 0)
        {
            _txtClubWinRate.text = LanguageManager.Instance.GetValue(1009009);
        }
        else
        {
            // Example: 7 wins out of 20 gives 7 / 20 * 100 = 35, which F1 formats as 35.0, and the
            // win count is passed into the same format string.
            _txtClubWinRate.text = LanguageManager.Instance.GetValueToFormat(1009011, winCount.ToString(), ((float)winCount / totalCount * 100).ToString("F1")); // （胜场 | 胜率）
        }
        // （明星选手的胜率）
        JsonBoxerInfo starBoxerInfo = SaveDataManager.Instance.StarBoxerInfo;
        // If either count is zero, a fixed text is shown and the portrait is hidden, so the rate
        // and the content lookup below run only with a nonzero total and win count.
        if (starBoxerInfo.TotalCount == 0 || starBoxerInfo.WinCount == 0)
        {
            _txtSuperStarWinRate.text = LanguageManager.Instance.GetValue(1009010);
            _imgSuperStarBoxer.gameObject.SetActive(false);
        }
        else
        {
            _txtSuperStarWinRate.text = LanguageManager.Instance.GetValueToFormat(1009006, starBoxerInfo.WinCount.ToString(), ((float)starBoxerInfo.WinCount / starBoxerInfo.TotalCount * 100).ToString("F1")); // （胜场 | 胜率）(明星选手的胜率)
            // The star player's icon path is found by looking up the boxer id in the boxer content
            // table.
            BoxerContent boxerContent = ContentManager.Instance.FindContent<BoxerContent>(starBoxerInfo.BoxerId, ContentManager.Instance.DicBoxerContents);
            _imgSuperStarBoxer.sprite = UITools.LoadSprite(boxerContent.IconPath);
            _imgSuperStarBoxer.gameObject.SetActive(true);
        }

        // （排行榜）
        List<ClubRankInfoItemData> listClubRankInfoItemDatas = new List<ClubRankInfoItemData>();
        // The player's club is built from the whole save data and the rival clubs from
        // EnemyClubInfos, so the ranking holds both kinds in one list.
        ClubRankInfoItemData playerClubRankInfoItemData = new ClubRankInfoItemData(SaveDataManager.Instance.JsonSaveData);
        listClubRankInfoItemDatas.Add(playerClubRankInfoItemData);
        // （添加对手）
        for (int i = 0; i < SaveDataManager.Instance.EnemyClubInfos.Length; i++)
        {
            ClubRankInfoItemData tempClubRankInfoItemData = new ClubRankInfoItemData(SaveDataManager.Instance.EnemyClubInfos[i]);
            listClubRankInfoItemDatas.Add(tempClubRankInfoItemData);
        }
        // （排名排序）
        listClubRankInfoItemDatas.Sort(new ClubRankInfoItemData.ScoreCompare());

        for (int i = 0; i < listClubRankInfoItemDatas.Count; i++)
        {
            ClubRankInfoItem item = new ClubRankInfoItem(UIComType.ClubRankInfoItem, _clubRankItemRoot);
            _listClubRankInfoItems.Add(item);
            // Ranks are 1-based, so the first row after sorting shows 1.
            item.SetCom(i + 1, listClubRankInfoItemDatas[i]);
            item.SetVisble(true);
        }

        // （礼包）
        JsonRankScoreAwardInfo[] jsonRankScoreAwardInfos = SaveDataManager.Instance.RankScoreAwardInfos;
        // One award row is created per entry in RankScoreAwardInfos; an empty array leaves the
        // award area with no rows.
        for (int i = 0; i < jsonRankScoreAwardInfos.Length; i++)
        {
            RankAwardItem item = new RankAwardItem(UIComType.RankAwardItem, _rankAwarditemRoot);
            item.SetCom(jsonRankScoreAwardInfos[i]);
            item.SetVisble(true);
            _listRankAwardItems.Add(item);
        }
    }

    /// <summary>
    /// 获取榜单奖励
    /// </summary>
    /// <param name="rankAwardid"></param>
    public void GetRankAward(int rankAwardid)
    {
        // Save data is updated before the event fires, so listeners already see the award as
        // claimed.
        SaveDataManager.Instance.GetRankScoreAward(rankAwardid);
        // 领奖事件
        if (AfterGetRankAwardEvent != null)
        {
            AfterGetRankAwardEvent(rankAwardid);
        }
    }

    public override void AfterHide()
    {
        Debug.Log("+++ ClubInfoDialog.AfterHide");
        // Calls the ad plugin again after hiding, the counterpart of the HiddenVideoIcon call made
        // in AfterShow.
        Adunion4Unity.Instance.ShowGetGiftIcon();
        base.AfterHide();
    }

    public override void RecycleCom()
    {
        // Every row created in AfterShow is recycled, and then both lists are cleared so that a
        // later show does not keep the old rows.
        base.RecycleCom();
        // 排行榜回收
        for (int i = 0; i < _listClubRankInfoItems.Count; i++)
        {
            _listClubRankInfoItems[i].Recycle();
        }
        _listClubRankInfoItems.Clear();

        // （领奖回收）
        for (int i = 0; i < _listRankAwardItems.Count; i++)
        {
            _listRankAwardItems[i].Recycle();
        }
        _listRankAwardItems.Clear();
    }

    #region 窗口动画
    public void PlayAnimDialogIn()
    {
        Show();
        _anim.Play(ANIM_DIALOG_IN);
        // Raycasts are turned back on here because PlayAnimDialogOut turns them off.
        _windowCanavsGroup.blocksRaycasts = true;
    }

    public void PlayAnimDialogOut()
    {
        _anim.Play(ANIM_DIALOG_OUT);
        // With raycasts off, the window ignores further clicks, the close button included, while
        // the out clip plays and until Hide runs.
        _windowCanavsGroup.blocksRaycasts = false;
    }

    private void OnAnimDialogOutEnd()
    {
        Hide();
    }
    #endregion

    #region 点击事件
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            PlayAnimDialogOut();

            // （每天只请求一次即可）
            if (SaveDataManager.Instance.GetShowInterstitialOneTimePerDay && SaveDataManager.Instance.IsSameDayCloseClubInfo)
            {
                return;
            }

            // This is reached unless both GetShowInterstitialOneTimePerDay and
            // IsSameDayCloseClubInfo are true; the out animation has already started, so the
            // dialog closes whether or not the ad is requested.
            AlneNorAdManager.Instance.ShowInterstitial(AlneNorSdk.PAGE_CLUBINFO);
            SaveDataManager.Instance.SetShowInterstitialOneTimePerDay();
            SaveDataManager.Instance.RefreshCloseClubShowInt();
        }
    }
    #endregion

    /// <summary>
    /// Signature for AfterGetRankAwardEvent handlers, which receive the award id passed to
    /// GetRankAward.
    /// </summary>
    public delegate void GetRankAwardEventHandle(int rankAwardId);
}
