/*
 * One reward tile on the rank-score track of the club info dialog. SetCom binds the save-data
 * reward record, looks up its content entry for the score threshold, icon and glow colour, draws
 * the tile and subscribes to the club info dialog's after-claim event. A tile is claimed,
 * claimable or not yet reached, and each state fixes which button shows, whether the icon is
 * greyed and whether the glow animation plays. Claim and details clicks go to the club info dialog
 * and the reward detail dialog by content id.
 */
using UnityEngine;
using UnityEngine.UI;


public class RankAwardItem : BaseComponet {
    

    /// <summary>
    /// Clip played on the glow child only while the reward can be claimed.
    /// </summary>
    private const string ANIM_NAME_CANGET = "UI_ClubGiftLight";

    private Animation _animEffect;

    private Image _imgIcon;
  
    private Image _imgEffectColor;
 
    private Text _txtRank;

    private Text _txtInfo;

    private Text _txtGetTips;

    private GameObject _goHaveGet;


    private MultiImageButton _btnGet;
    private MultiImageButton _btnAwardInfo;

    private JsonRankScoreAwardInfo _awardInfo;

    private RankScoreAwardContent _rankScoreAwardContent;

    public enum AwardState {
        HaveGet,
        CanGet,
        CantGet
    }

    /// <summary>
    /// Grey tint applied to the icon once the reward has been claimed.
    /// </summary>
    private Color _haveGetColor = new Color(0.49019608f, 0.49019608f, 0.49019608f, 1f);

    public RankAwardItem(UIComType type, Transform father)
        : base(type, father)
    {

    }

    public override void Init()
    {
        base.Init();

        _animEffect = ComTran.Find("ClubGiftLight").GetComponent<Animation>();
        _imgIcon = ComTran.GetComponent<Image>();
        _imgEffectColor = ComTran.Find("ClubGiftLight").GetComponent<Image>();
        _txtRank = ComTran.Find("TxtRank").GetComponent<Text>();
        _txtInfo = ComTran.Find("BtnAwardInfo/TxtInfo").GetComponent<Text>();
        _txtGetTips = ComTran.Find("BtnGet/TxtGet").GetComponent<Text>();
        _goHaveGet = ComTran.Find("ImgChoosed").gameObject;

        _btnGet = ComTran.Find("BtnGet").GetComponent<MultiImageButton>();
        _btnAwardInfo = ComTran.Find("BtnAwardInfo").GetComponent<MultiImageButton>();

        // Both buttons go into one handler, which tells them apart by reference.
        _btnAwardInfo.onClick.AddListener(() => OnMultBtnClick(_btnAwardInfo));
        _btnGet.onClick.AddListener(() => OnMultBtnClick(_btnGet));
    }

    public void SetCom(JsonRankScoreAwardInfo awardInfo)
    {
        _awardInfo = awardInfo;
        _rankScoreAwardContent = ContentManager.Instance.FindContent<RankScoreAwardContent>(_awardInfo.RankScoreAwardId, ContentManager.Instance.DicRankScoreAwardContents);

        // Shows the score threshold from the content entry, not the player's current score.
        _txtRank.text = _rankScoreAwardContent.RankScore.ToString();

        _txtGetTips.text = LanguageManager.Instance.GetValue(1009013);
        _txtInfo.text = LanguageManager.Instance.GetValue(1009012);
        _imgIcon.sprite = UITools.LoadSprite(_rankScoreAwardContent.IconPath);
        _imgEffectColor.color = _rankScoreAwardContent.EffectColor;
        ShowInfo();
        // Subscribes to the singleton dialog's event; Recycle removes the same handler.
        BaseDialog<ClubInfoDialog>.Instance.AfterGetRankAwardEvent += new ClubInfoDialog.GetRankAwardEventHandle(RefreshShowInfo);
    }

    /// <summary>
    /// HaveGet is checked first, so a claimed reward shows as claimed even if IsCanGet is still
    /// true.
    /// </summary>
    public void ShowInfo() {
        if (_awardInfo.HaveGet) {
            ShowInfoByState(AwardState.HaveGet);
        } else if (_awardInfo.IsCanGet) {
            ShowInfoByState(AwardState.CanGet);
        } else {
            ShowInfoByState(AwardState.CantGet);
        }
    }

    /// <summary>
    /// Every tile receives the event for any claimed reward, so the id check limits the redraw to
    /// the tile whose content Id matches.
    /// </summary>
    public void RefreshShowInfo(int rankAwardId) {
        if (rankAwardId == _rankScoreAwardContent.Id) {
            ShowInfo();
        }
    }

    /// <summary>
    /// CanGet is the only state that shows the claim button, hides the details button and plays the
    /// glow. The other two states stop the animation, so a tile that was claimable stops glowing.
    /// </summary>
    private void ShowInfoByState(AwardState awardState) {
        switch (awardState) {
            case AwardState.CanGet:
                _btnGet.gameObject.SetActive(true);
                _btnAwardInfo.gameObject.SetActive(false);
                _goHaveGet.gameObject.SetActive(false);
                _imgIcon.color = Color.white;
                _animEffect.Play(ANIM_NAME_CANGET);
                break;
            case AwardState.CantGet:
                _btnGet.gameObject.SetActive(false);
                _btnAwardInfo.gameObject.SetActive(true);
                _goHaveGet.gameObject.SetActive(false);
                _imgIcon.color = Color.white;
                _animEffect.Stop();
                break;
            case AwardState.HaveGet:
                _btnGet.gameObject.SetActive(false);
                _btnAwardInfo.gameObject.SetActive(true);
                _goHaveGet.gameObject.SetActive(true);
                _imgIcon.color = _haveGetColor;
                _animEffect.Stop();
                break;
        }
    }

    public override void Recycle()
    {
        base.Recycle();
        BaseDialog<ClubInfoDialog>.Instance.AfterGetRankAwardEvent -= new ClubInfoDialog.GetRankAwardEventHandle(RefreshShowInfo);
    }

    private void OnMultBtnClick(MultiImageButton btn)
    {
        if (btn == _btnAwardInfo) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            BaseDialog<RankAwardInfoDialog>.Instance.ShowRankAwardInfo(_rankScoreAwardContent);
        } else if (btn == _btnGet) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // The tile changes nothing itself here; it redraws only if the dialog's after-claim
            // event reaches RefreshShowInfo with this content id.
            BaseDialog<ClubInfoDialog>.Instance.GetRankAward(_rankScoreAwardContent.Id);
        }
    }
}
