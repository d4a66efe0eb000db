/*
 * Builds the main menu's shorts selection panel. Each AfterShow copies the saved short list, sorts
 * it with JsonShortInfo.OwnCompare and creates one ShortItem per entry under the scroll content,
 * giving each item this dialog as its owner. RecycleCom returns those items and clears the list.
 * BindMainMenuPropertyInfo must be called before showing, because PreviewShort uses the bound info
 * panel. OnChangePreviewEvent fires when the previewed short changes, and OnInfoChangeEvent fires
 * after a purchase or a selection.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class MainMenuShortSubDialog : BaseSubDialog
{
    #region 字段

    public delegate void OnChangePreviewHandle(int boxerId);
    public delegate void OnInfoChangeHandle();

    public event OnChangePreviewHandle OnChangePreviewEvent;
    public event OnInfoChangeHandle OnInfoChangeEvent;

    private Text _txtTitle;
    private MainMenuBoxerInfo _mainMenuBoxerInfo;

    private Transform _shortItemRoot;
    private ScrollRect _scrollRect;

    private List<ShortItem> _listShortItems = new List<ShortItem>();

    #endregion
    #region 公共方法
    public override void Init()
    {
        base.Init();
        Debug.Log("MainMenuShortSubDialog.base.PanelTran.name== " + _panelGo.name);
        _txtTitle = PanelTran.Find("TxtSelect").GetComponent<Text>();


        _shortItemRoot = PanelTran.Find("ItemPanel/Viewport/Content");

        _scrollRect = PanelTran.Find("ItemPanel").GetComponent<ScrollRect>();

    }
    public override void CanvasShowLogic()
    {
        _canvasGroup.blocksRaycasts = true;
    }
    public override void CanvasHideLogic()
    {
        _canvasGroup.blocksRaycasts = false;
    }
    public void BindMainMenuPropertyInfo(MainMenuBoxerInfo maimMenuBoxerInfo)
    {
        _mainMenuBoxerInfo = maimMenuBoxerInfo;
    }

    public override void AfterShow()
    {
        Debug.Log("+++ MainMenuShortSubDialog.AfterShow");
        base.AfterShow();
        BoxerMainMenuManager.Instance.ResetToShowCurBoxerSkin();
        BaseDialog<MainMenuDialog>.Instance.ActiveSubDialogImg(MainMenuDialog.SubDialogType.Short);
        _txtTitle.text = LanguageManager.Instance.GetValue(1001013);

        List<JsonShortInfo> listShortInfo = new List<JsonShortInfo>();

        // The list is copied before sorting so the order of the saved list is left untouched.
        listShortInfo.AddRange(SaveDataManager.Instance.ShortInfos);

        listShortInfo.Sort(new JsonShortInfo.OwnCompare());

        for (int i = 0; i < listShortInfo.Count; i++)
        {
            // Items are added on every show and only RecycleCom empties _listShortItems, so
            // showing again without recycling would duplicate entries.
            ShortItem shortItem = new ShortItem(UIComType.ShortItem, _shortItemRoot);

            _listShortItems.Add(shortItem);

            shortItem.SetCom(listShortInfo[i], this);
            shortItem.SetVisble(true);
        }

        // Starts by previewing the short the current boxer wears, which also raises
        // OnChangePreviewEvent.
        PreviewShort(SaveDataManager.Instance.CurBoxerInfo.ShortId);

        // Scrolls back to the left edge, which is normalized position 0.
        _scrollRect.horizontalNormalizedPosition = 0;

    }
    public override void AfterHide()
    {
        Debug.Log("+++ MainMenuShortSubDialog.AfterHide");
        base.AfterHide();
    }

    public override void RecycleCom()
    {
        base.RecycleCom();
        for (int i = 0; i < _listShortItems.Count; i++)
        {
            _listShortItems[i].Recycle();
        }
        _listShortItems.Clear();
    }


    public void PreviewShort(int shortId)
    {
        _mainMenuBoxerInfo.RefreshInfoInShortMenu(SaveDataManager.Instance.CurBoxerId, shortId);
        BoxerMainMenuManager.Instance.SetBoxerMainShortSkin(shortId);

        if (OnChangePreviewEvent != null)
        {
            OnChangePreviewEvent(shortId);
        }
    }
    /// <summary>
    /// Money is deducted only when it covers the cost. For example, 300 money against a cost of 500
    /// shows the not-enough tip and changes nothing. On success, listeners are told to refresh
    /// through OnInfoChangeEvent.
    /// </summary>
    public void BuyShort(int shortId)
    {
        ShortContent shortContent = ContentManager.Instance.FindContent<ShortContent>(shortId, ContentManager.Instance.DicShortsContents);
        Debug.Log("CurShort Iconpath== " + shortContent.IconPath);

        if (SaveDataManager.Instance.Money >= shortContent.Cost)
        {
            SaveDataManager.Instance.BuyShort(shortId, shortContent.Cost);
            BaseDialog<TipsDialog>.Instance.ShowBuySuccessTips(shortContent.IconPath, null);

            RefreshItemInfo();
        }
        else
        {
            BaseDialog<TipsDialog>.Instance.ShowMoneyNoEnouoghTips();
            Debug.Log("金钱不足，解锁失败 Id:" + shortId);
        }
    }
    /// <summary>
    /// The choice is saved before the preview and the refresh, so handlers of both events run after
    /// the save.
    /// </summary>
    public void SelectShort(int shortId)
    {
        Debug.Log("+++ MainMenuShortSubDialog.SelectShort " + shortId);
        SaveDataManager.Instance.SetShortForCurBoxer(shortId);
        PreviewShort(shortId);

        RefreshItemInfo();
    }
    public void RefreshItemInfo()
    {
        // The null check avoids the exception that raising an event with no subscribers would
        // throw.
        if (OnInfoChangeEvent != null)
        {
            OnInfoChangeEvent();
        }
    }

    #endregion
}
