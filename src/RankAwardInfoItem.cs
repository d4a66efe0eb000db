/*
 * Shows one reward inside a rank-score reward's detail view. The tile's frame takes the reward's
 * colour, and the icon is looked up in the content table that matches the award type. The caption
 * shows either the amount or a localized unlock label, depending on how the reward is given.
 */
using UnityEngine;
using UnityEngine.UI;


public class RankAwardInfoItem : BaseComponet {
  
    private Image _imgIcon;
  
    private Text _txtExtraDes;

    private Image _imgFrame;

    public RankAwardInfoItem(UIComType type, Transform father)
        : base(type, father)
    { }

    public override void Init()
    {
        base.Init();

        // The frame Image sits on the root transform itself, not on a child.
        _imgFrame = ComTran.GetComponent<Image>();
        _imgIcon = ComTran.Find("ImgItem").GetComponent<Image>();
        _txtExtraDes = ComTran.Find("TxtName").GetComponent<Text>();
    }

    #region public methods

    public void SetCom(AwardListContent content)
    {
        _imgFrame.color = content.FrameColor;
        AwardType awardType = content.AwardType;
        // Each award type reads ItemId from a different content table, so the same ItemId can name
        // different things under different types. Types not listed leave the previous sprite in
        // place.
        switch (awardType) {
            case AwardType.Boxer:
                BoxerContent boxerContent = ContentManager.Instance.FindContent<BoxerContent>(content.ItemId, ContentManager.Instance.DicBoxerContents);
                _imgIcon.sprite = UITools.LoadSprite(boxerContent.IconPath);
                break;
            case AwardType.Glove:
                GloveContent gloveContent = ContentManager.Instance.FindContent<GloveContent>(content.ItemId, ContentManager.Instance.DicGlovesContents);
                _imgIcon.sprite = UITools.LoadSprite(gloveContent.IconPath);
                break;
            case AwardType.Item:
                ItemContent itemContent = ContentManager.Instance.FindContent<ItemContent>(content.ItemId, ContentManager.Instance.DicItemContents);
                _imgIcon.sprite = UITools.LoadSprite(itemContent.IconPath);
                break;
            case AwardType.Short:
                ShortContent shortContent = ContentManager.Instance.FindContent<ShortContent>(content.ItemId, ContentManager.Instance.DicShortsContents);
                _imgIcon.sprite = UITools.LoadSprite(shortContent.IconPath);
                break;
        }
        AwardWay awardWay = content.AwardWay;
        // Get shows the count as a plain number, such as 5 for five items, while Unlock shows
        // fixed localized text instead; other ways leave the caption unchanged.
        switch (awardWay) {
            case AwardWay.Get:
                _txtExtraDes.text = content.Count.ToString();
                break;
            case AwardWay.Unlock:
                _txtExtraDes.text = LanguageManager.Instance.GetValue(1012001);
                break;
        }
    }

    public override void Recycle()
    {
        base.Recycle();
    }

    #endregion
}
