/*
 * Builds a scrolling list of boxers each time the panel is shown and keeps the 3D preview, the
 * info panel and any listeners in step with the chosen boxer. AfterShow copies and sorts the saved
 * boxers, creates one BoxerItem per entry under the list content and then previews the current
 * boxer. Items get this dialog through SetCom; preview, purchase and selection all lead to
 * PreviewBoxer or OnInfoChangeEvent. BindMainMenuPropertyInfo has to run before the panel is
 * shown, and RecycleCom has to run between two shows so the item list starts empty.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainMenuBoxerSubDialog : BaseSubDialog {

    #region Sub Dialog Event


    /// <summary>
    /// Raised from PreviewBoxer with the boxer id being shown, whether it came from opening the
    /// panel, a preview or a selection.
    /// </summary>
    public delegate void OnChangePreviewHandle(int boxerId);
    public event OnChangePreviewHandle OnChangePreviewEvent;

    /// <summary>
    /// Raised with no arguments after a successful purchase or a selection, so listeners have to
    /// read the new state themselves.
    /// </summary>
    public delegate void OnInfoChangeHandle();
    public event OnInfoChangeHandle OnInfoChangeEvent;

    #endregion 


    private Text _txtTitle;

    private MainMenuBoxerInfo _mainMenuBoxerInfo;

    private Transform _boxerItemRoot;

    private ScrollRect _scrollRect;


    /// <summary>
    /// Filled by AfterShow and emptied only by RecycleCom; without a RecycleCom between two shows,
    /// the second show appends a second full set of items.
    /// </summary>
    private List<BoxerItem> _listbBoxerItems = new List<BoxerItem>();

    private int _curChoose;

    public int CurChoose
    {
        get
        {
            return _curChoose;
        }
    }



    #region	Public Methods

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("TxtSelect").GetComponent<Text>();
        _boxerItemRoot = PanelTran.Find("ItemPanel/Viewport/Content");
        _scrollRect = PanelTran.Find("ItemPanel").GetComponent<ScrollRect>();
    }

    /// <summary>
    /// AfterShow, PreviewBoxer and SelectBoxer all use the bound info, so it must be set before the
    /// panel is first shown.
    /// </summary>
    public void BindMainMenuPropertyInfo(MainMenuBoxerInfo maimMenuBoxerInfo)
    {
        _mainMenuBoxerInfo = maimMenuBoxerInfo;
    }

    public override void AfterShow()
    {
        base.AfterShow();
        BoxerMainMenuManager.Instance.ResetToShowCurBoxerSkin();
        MainMenuDialog.Instance.ActiveSubDialogImg(MainMenuDialog.SubDialogType.Boxer);
        _txtTitle.text = LanguageManager.Instance.GetValue(1001011);

        // Sorts a copy, so the display order set by OwnUnlockCompare never reorders
        // SaveDataManager.Instance.BoxersInfo itself.
        List<JsonBoxerInfo> jsonBoxerInfos = new List<JsonBoxerInfo>();
        jsonBoxerInfos.AddRange(SaveDataManager.Instance.BoxersInfo);
        jsonBoxerInfos.Sort(new JsonBoxerInfo.OwnUnlockCompare());
        for (int i = 0; i < jsonBoxerInfos.Count; i++)
        {
            // Each item is parented under the list content found in Init and gets this dialog
            // through SetCom.
            BoxerItem item = new BoxerItem(UIComType.BoxerItem, _boxerItemRoot);
            _listbBoxerItems.Add(item);
            item.SetCom(jsonBoxerInfos[i], this);
            item.SetVisble(true);
        }

        //出场前先预览当前选择的拳击手
        PreviewBoxer(SaveDataManager.Instance.CurBoxerId);
        // Resets the scroll to its left end (0) once the items are rebuilt, so a reopened panel
        // does not keep its old offset.
        _scrollRect.horizontalNormalizedPosition = 0f;
    }

    /// <summary>
    /// Dialog a fter  hide.
    /// 必须在动画结束事件中调用,防止动画被切断
    /// </summary>
    public override void AfterHide()
    {
        base.AfterHide();
    }

    public override void CanvasShowLogic()
    {
        // Only the CanvasGroup's raycast blocking is toggled here, so the panel takes or ignores
        // clicks while its layout stays as it is.
        _canvasGroup.blocksRaycasts = true;
    }

    public override void CanvasHideLogic()
    {
        _canvasGroup.blocksRaycasts = false;
    }

    public override void RecycleCom()
    {
        base.RecycleCom();

        for (int i = 0; i < _listbBoxerItems.Count; i++)
        {
            _listbBoxerItems[i].Recycle();
        }
        _listbBoxerItems.Clear();
    }


    /// <summary>
    /// Previews the boxer.
    /// </summary>
    /// <param name="boxerId">Boxer identifier.</param>
    public void PreviewBoxer(int boxerId)
    {
        // The info panel is refreshed first, then the model is swapped, then listeners are told,
        // so handlers see both already updated.
        _mainMenuBoxerInfo.RefreshInfoInBoxerMenu(boxerId);

        //显示对应拳击手
        BoxerMainMenuManager.Instance.ShowBoxerMain(boxerId);

        //拳击手选择执行的事件
        if (OnChangePreviewEvent != null)
        {
            OnChangePreviewEvent(boxerId);
        }
   
    }

    /// <summary>
    /// Buies the boxer.
    /// </summary>
    /// <param name="boxerId">Boxer identifier.</param>
    public void BuyBoxer(int boxerId)
    {
        // The purchase compares Money with Cost: with Money 500 and Cost 300 it saves the purchase
        // and shows the success tip; with Cost 600 only the not-enough tip is shown and nothing
        // changes.
        BoxerContent boxerContent = ContentManager.Instance.FindContent<BoxerContent>(boxerId, ContentManager.Instance.DicBoxerContents);
        //判断钱币是否足够
        if (SaveDataManager.Instance.Money >= boxerContent.Cost)
        {
            // 扣钱, 保存解锁
            SaveDataManager.Instance.BuyBoxer(boxerId, boxerContent.Cost);
            TipsDialog.Instance.ShowBuySuccessTips(boxerContent.IconPath);
            RefreshItemInfo();
        }
        else
        {
            TipsDialog.Instance.ShowMoneyNoEnouoghTips();
            Debug.Log("金钱不足，解锁失败 Id:" + boxerId);
        }
    }

    /// <summary>
    /// Selects the boxer.
    /// </summary>
    /// <param name="boxerId">Boxer identifier.</param>
    public void SelectBoxer(int boxerId)
    {
        // The selection is saved before previewing, so anything that reads
        // SaveDataManager.Instance.CurBoxerId during the preview already sees the new boxer.
        SaveDataManager.Instance.SetCurBoxer(boxerId);
        PreviewBoxer(boxerId);
        RefreshItemInfo();
    }

    /// <summary>
    /// The null check lets this run safely when nobody has subscribed to OnInfoChangeEvent.
    /// </summary>
    private void RefreshItemInfo()
    {
        if(OnInfoChangeEvent != null)
        {
            OnInfoChangeEvent();
        }

    }

    #endregion
}
