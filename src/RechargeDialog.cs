/*
 * Shows the recharge window, building one RechargeItem for each configured Money or Energy entry
 * every time it appears. AfterShow reads all RechargeListContent records, places Money entries
 * under the money container and Energy entries under the energy container, and keeps them in
 * _listRechargeItems. RecycleCom recycles and clears that list. Closing plays the out animation,
 * whose end event calls Hide; PlayAnimDialogIn is the matching way in, showing the dialog and
 * playing the in animation.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 充值界面类。
/// </summary>
public class RechargeDialog : BaseDialog<RechargeDialog>
{


    #region 私有属性

    

    private const string ANIM_NAME_DIALOG_IN = "UIDialogIn";
    private const string ANIM_NAME_DIALOG_OUT = "UIDialogOut";

    private Text _txtTitle;
    private Text _txtMoneyTypeTitle;
    private Text _txtEnergyTypeTitle;

    private Button _btnClose;
    private Transform _moneyRechargeItemRoot;
    private Transform _energyRechargeItemRoot;
    /// <summary>
    /// Filled by AfterShow and emptied only in RecycleCom, so a second AfterShow without a recycle
    /// in between adds a second set of items.
    /// </summary>
    private List<RechargeItem> _listRechargeItems = new List<RechargeItem>();

    private Animation _anim;

    private GameObject _noAdTips;

    private static List<IAPItem> iapItems = new List<IAPItem>();
    #endregion

    #region 重写

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
        _txtMoneyTypeTitle = PanelTran.Find("Window/Content/RechargeItemContent/MoneyRechageItemContent/TxtMoney").GetComponent<Text>();
        _txtEnergyTypeTitle = PanelTran.Find("Window/Content/RechargeItemContent/EneryRechageItemContent/TxtEnergy").GetComponent<Text>();

        _btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();
        _moneyRechargeItemRoot = PanelTran.Find("Window/Content/RechargeItemContent/MoneyRechageItemContent");
        _energyRechargeItemRoot = PanelTran.Find("Window/Content/RechargeItemContent/EneryRechageItemContent");
        _noAdTips = PanelTran.Find("Window/Content/NoAdTips").gameObject;
        _anim = PanelTran.GetComponent<Animation>();

        _btnClose.onClick.AddListener(() => OnBtnClick(_btnClose));

        AnimationEventLoader animLoader = AnimationEventLoader.BuildBind(_anim);
        // Only the out clip gets an end event; nothing here reacts to the in clip finishing.
        animLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_DIALOG_OUT), 1, OnAnimDialogOutEnd);
    }

    public override void AfterShow()
    {
        Debug.Log("+++ RechargeDialog.AfterShow");
        // The ad icon swaps with the dialog: the get-money icon here, the gift icon in AfterHide.
        Adunion4Unity.Instance.showGetMoneyIcon();

        base.AfterShow();

        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow,0f);

        _txtTitle.text = LanguageManager.Instance.GetValue(1014001);
        _txtMoneyTypeTitle.text = LanguageManager.Instance.GetValue(1014002);
        _txtEnergyTypeTitle.text = LanguageManager.Instance.GetValue(1014003);

        ContentManager contentMgr = ContentManager.Instance;

        List<RechargeListContent> list = contentMgr.DataToList<RechargeListContent>(contentMgr.DicRechargeListContents);

        // Entries whose type is neither Money nor Energy are skipped and get no item.
        for (int i = 0; i < list.Count; i++)
        {
            RechargeItemType type = list[i].RechargeItemType;
            if(type == RechargeItemType.Money)
            {
                _listRechargeItems.Add(CreateMoneyTypeItem(list[i]));
            }
            else if(type == RechargeItemType.Energy)
            {
                _listRechargeItems.Add(CreateEnergyTypeItem(list[i]));
            }
        }

        // The no-ad tip is reset to hidden on every show.
        _noAdTips.SetActive(false);
    }

    /// <summary>
    /// 创建金币类型物品。
    /// </summary>
    private RechargeItem CreateMoneyTypeItem(RechargeListContent content)
    {
        RechargeItem item;

        // Both categories use the same item type; only the parent transform decides which section
        // it appears in.
        item = new RechargeItem(UIComType.RechargeItem, _moneyRechargeItemRoot);
        item.SetCom(content);
        item.SetVisble(true);

        return item;
    }

    /// <summary>
    /// 创建体力类型物品。
    /// </summary>
    private RechargeItem CreateEnergyTypeItem(RechargeListContent content)
    {
        RechargeItem item;

        item = new RechargeItem(UIComType.RechargeItem, _energyRechargeItemRoot);
        item.SetCom(content);
        item.SetVisble(true);

        return item;
    }

    public override void AfterHide()
    {
        Debug.Log("+++ RechargeDialog.AfterHide");
        base.AfterHide();
        
        Adunion4Unity.Instance.ShowGetGiftIcon();
    }

    public override void RecycleCom()
    {
        base.RecycleCom();

        // Each item is recycled before the list is cleared, so the next AfterShow starts from an
        // empty list.
        for (int i = 0; i < _listRechargeItems.Count; i++)
        {
            _listRechargeItems[i].Recycle();
        }

        _listRechargeItems.Clear();
    }

    #endregion

    #region 播放动画

    public void PlayAnimDialogIn()
    {
        Show(true, 0);
        _anim.Play(ANIM_NAME_DIALOG_IN);
    }

    public void PlayAnimDialogOut()
    {
        _anim.Play(ANIM_NAME_DIALOG_OUT);
    }

    #endregion

    #region 动画回调

    /// <summary>
    /// Hide is called only here, after the out clip, so the window stays on screen while it
    /// animates away.
    /// </summary>
    private void OnAnimDialogOutEnd()
    {
        Hide();
    }

    #endregion

    #region 控件处理

    private void OnBtnClick(Button btn)
    {
        if(btn == _btnClose)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick,0f);
            // Close does not hide directly; the out animation's end event does.
            PlayAnimDialogOut();
        }
    }
    #endregion

}
