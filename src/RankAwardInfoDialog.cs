/*
 * Shows the rewards for reaching a rank score. ShowRankAwardInfo opens the dialog, writes the
 * score highlighted in orange into a localized sentence, loads the icon, and builds one
 * RankAwardInfoItem per award id under the item root. Earlier items are recycled through
 * RecycleCom before new ones are created, so repeated calls do not stack entries. The close button
 * only hides the dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 比赛之前 奖励信息！
/// </summary>
public class RankAwardInfoDialog : BaseDialog<RankAwardInfoDialog>
{
    /// <summary>
    /// Hex RGBA colour string passed to UITools.SetTxtContentColor to highlight the score.
    /// </summary>
    private const string TXT_COLOR_ORANGE = "#DE542AFF";

    private Button _btnClose;
    private Text _txtTitle;
    private Text _txtTtileDes;
    private Text _txtInfo;
    private Image _imgIcon;
    private Transform _awardInfoItemRoot;

    /// <summary>
    /// Holds the items created by the latest ShowRankAwardInfo call. Only RecycleCom empties it.
    /// </summary>
    private List<RankAwardInfoItem> _listRankAwardInfoItems = new List<RankAwardInfoItem>();

    public override void Init()
    {
        base.Init();
        _btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();
        _txtTitle = PanelTran.Find("Content/TxtTitle").GetComponent<Text>();
        _txtTtileDes = PanelTran.Find("Content/TxtTitle/TxtInfo").GetComponent<Text>();
        _txtInfo = PanelTran.Find("Content/TxtInfo").GetComponent<Text>();
        _imgIcon = PanelTran.Find("Content/ImgGift/Img").GetComponent<Image>();
        _awardInfoItemRoot = PanelTran.Find("Content/AwardInfoItemRoot");

        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));

    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        _txtTitle.text = LanguageManager.Instance.GetValue(1012002);
        _txtTtileDes.text = LanguageManager.Instance.GetValue(1012003);
    }

    public void ShowRankAwardInfo(RankScoreAwardContent content)
    {
        Show(true);
        string txtScore = UITools.SetTxtContentColor(TXT_COLOR_ORANGE, content.RankScore.ToString());
        _txtInfo.text = LanguageManager.Instance.GetValueToFormat(1012004, txtScore);
        _imgIcon.sprite = UITools.LoadSprite(content.IconPath);

        RecycleCom();
        ContentManager cm = ContentManager.Instance;
        List<AwardListContent> listAwardList = new List<AwardListContent>();
        // Ids are resolved in order against DicAwardListContents, so items appear in the same
        // order as ListAwardId. An empty id list leaves the root with no items.
        for (int i = 0; i < content.ListAwardId.Count; i++)
        {
            AwardListContent ct = cm.FindContent<AwardListContent>(content.ListAwardId[i], cm.DicAwardListContents);
            listAwardList.Add(ct);
        }

        for (int i = 0; i < listAwardList.Count; i++)
        {
            // Each item is created under the item root and kept in the list, so RecycleCom can
            // return it later.
            RankAwardInfoItem com = new RankAwardInfoItem(UIComType.RankAwardInfoItem,_awardInfoItemRoot);
            com.SetCom(listAwardList[i]);
            com.SetVisble(true);
            _listRankAwardInfoItems.Add(com);
        }
    }


    public override void AfterHide()
    {
        base.AfterHide();
    }

    public override void RecycleCom()
    {
        // Base recycling runs first. Then each item is recycled and the list is cleared, so the
        // next show starts from zero items.
        base.RecycleCom();
        for (int i = 0; i < _listRankAwardInfoItems.Count; i++)
        {
            _listRankAwardInfoItems[i].Recycle();
        }
        _listRankAwardInfoItems.Clear();
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            Hide();
        }
    }
}
