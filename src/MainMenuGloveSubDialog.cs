/*
 * Builds a scrolling list of gloves each time the panel is shown and keeps the preview model's
 * glove, the info panel and any listeners in step with the chosen glove. AfterShow copies and
 * sorts the saved gloves, creates one GloveItem per entry and previews the glove the current boxer
 * wears. Purchases and selections go through SaveDataManager and then raise OnInfoChangeEvent;
 * previews refresh the info for the current boxer with that glove. BindMainMenuPropertyInfo must
 * run before showing, and RecycleCom must run between shows so items are not duplicated.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class MainMenuGloveSubDialog : BaseSubDialog
{
    #region Events
    /// <summary>
    /// Although the parameter is named boxerId, PreviewGlove raises this event with a glove id.
    /// </summary>
    public delegate void OnChangePreviewHandle(int boxerId);
    public event OnChangePreviewHandle OnChangePreviewEvent;

    public delegate void OnInfoChangeHandle();
    public event OnInfoChangeHandle OnInfoChangeEvent;
    #endregion 

    #region Private Fields
    private Text _txtTitle;

    private MainMenuBoxerInfo _mainMenuBoxerInfo;

    private Transform _gloveItemRoot;

    private ScrollRect _scrollRect;


    /// <summary>
    /// Filled by AfterShow and emptied only by RecycleCom.
    /// </summary>
    private List<GloveItem> _listGloveItems = new List<GloveItem>();
    #endregion

    #region	Public Methods

    public override void Init()
    {
        base.Init();
        Debug.Log("MainMenuGloveSubDialog.base.PanelTran.name== " + _panelGo.name);
        _txtTitle = PanelTran.Find("TxtSelect").GetComponent<Text>();
        _gloveItemRoot = PanelTran.Find("ItemPanel/Viewport/Content");
        _scrollRect = PanelTran.Find("ItemPanel").GetComponent<ScrollRect>();

    }

    public void BindMainMenuPropertyInfo(MainMenuBoxerInfo maimMenuBoxerInfo)
    {
        _mainMenuBoxerInfo = maimMenuBoxerInfo;
    }

    public override void AfterShow()
    {
        Debug.Log("+++ MainMenuGloveSubDialog.AfterShow");
        base.AfterShow();
        BoxerMainMenuManager.Instance.ResetToShowCurBoxerSkin();
        MainMenuDialog.Instance.ActiveSubDialogImg(MainMenuDialog.SubDialogType.Glove);
        _txtTitle.text = LanguageManager.Instance.GetValue(1001012);

        // Sorts a copy, so SaveDataManager.Instance.GloveInfos keeps its own order.
        List<JsonGloveInfo> jsonGloveInfos = new List<JsonGloveInfo>();
        jsonGloveInfos.AddRange(SaveDataManager.Instance.GloveInfos);
        jsonGloveInfos.Sort(new JsonGloveInfo.OwnUnlockCompare());
        for (int i = 0; i < jsonGloveInfos.Count; i++)
        {
            GloveItem item = new GloveItem(UIComType.GloveItem, _gloveItemRoot);
            _listGloveItems.Add(item);
            item.SetCom(jsonGloveInfos[i], this);
            item.SetVisble(true);
        }

        //出场前先预览当前拳击手的拳套
        PreviewGlove(SaveDataManager.Instance.CurBoxerInfo.GloveId);
        // Resets the scroll to its left end (0) after the items are rebuilt.
        _scrollRect.horizontalNormalizedPosition = 0f;

    }

    /// <summary>
    /// Dialog a fter  hide.
    /// 必须在动画结束事件中调用,防止动画被切断
    /// </summary>
    public override void AfterHide()
    {
        Debug.Log("+++ MainMenuGloveSubDialog.AfterHide");
        base.AfterHide();
    }



    public override void CanvasShowLogic()
    {
        _canvasGroup.blocksRaycasts = true;
    }

    public override void CanvasHideLogic()
    {
        _canvasGroup.blocksRaycasts = false;
    }

    public override void RecycleCom()
    {
        base.RecycleCom();

        for (int i = 0; i < _listGloveItems.Count; i++)
        {
            _listGloveItems[i].Recycle();
        }
        _listGloveItems.Clear();
    }

    public void PreviewGlove(int gloveId)
    {
        // The info is refreshed for the current boxer combined with the given glove, so a glove
        // preview depends on which boxer is selected.
        _mainMenuBoxerInfo.RefreshInfoInGloveMenu(SaveDataManager.Instance.CurBoxerId,gloveId);
        // 显示对应拳套
        BoxerMainMenuManager.Instance.SetBoxerMainGloveSkin(gloveId);

        //拳套选择执行的事件
        if (OnChangePreviewEvent != null)
        {
            OnChangePreviewEvent(gloveId);
        }
    }

    public void BuyGlove(int gloveId)
    {
        // The purchase goes ahead only when Money is at least Cost: with Money 200 and Cost 200 it
        // succeeds, and with Cost 201 only the not-enough tip is shown.
        GloveContent gloveContent = ContentManager.Instance.FindContent<GloveContent>(gloveId, ContentManager.Instance.DicGlovesContents);
        Debug.Log("CurGlove Iconpath== " + gloveContent.IconPath);
        //判断钱币是否足够
        if (SaveDataManager.Instance.Money >= gloveContent.Cost)
        {
            // 扣钱, 保存解锁
            SaveDataManager.Instance.BuyGlove(gloveId, gloveContent.Cost);
            TipsDialog.Instance.ShowBuySuccessTips(gloveContent.IconPath);
            RefreshItemInfo();
        }
        else
        {
            TipsDialog.Instance.ShowMoneyNoEnouoghTips();
        }
    }

    public void SelectGlove(int gloveId)
    {
        Debug.Log("+++ MainMenuGloveSubDialog.SelectGlove " + gloveId);
        // The glove is stored on the current boxer before the preview, so the preview and the
        // listeners work from the saved pairing.
        SaveDataManager.Instance.SetGloveForCurBoxer(gloveId);
        PreviewGlove(gloveId);
        RefreshItemInfo();
    }

    /// <summary>
    /// Public here, unlike in the boxer panel, so code outside this class can also make listeners
    /// refresh.
    /// </summary>
    public void RefreshItemInfo()
    {
        if(OnInfoChangeEvent != null)
        {
            OnInfoChangeEvent();
        }
    }
    #endregion
}
