/*
 * Boxer recruit step of the welcome flow. AfterShow localizes the texts and builds one boxer item
 * for each BoxerId config entry, then preselects the first. SelectBoxer records the chosen id and
 * raises OnChangeSelectEvent. The recruit button passes that id to WelcomeDialog, completes
 * creation and hides this step. RecycleCom returns the items so the next show starts empty.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class WelcomeRecruitSubDialog : BaseSubDialog
{

    // Event
    public delegate void OnChangeBoxerSelectHandle(int boxerId);
    /// <summary>
    /// Raised by SelectBoxer with the chosen boxer id, and only when something is subscribed.
    /// </summary>
    public event OnChangeBoxerSelectHandle OnChangeSelectEvent;



    private Text _txtTitle;
    private Text _txtDes;
    private Text _txtBtnRecruit;
    private Transform _boxerItemRoot;
    private MultiImageButton _btnRecruit;
    /// <summary>
    /// Id sent on recruit; it keeps its default of 0 if no boxer was ever selected, for example
    /// when no BoxerId entries exist.
    /// </summary>
    private int _tempBoxerId;
    /// <summary>
    /// Filled in AfterShow and emptied in RecycleCom.
    /// </summary>
    private List<ClubCreateBoxerItem> _listClubCreateBoxerItems = new List<ClubCreateBoxerItem>();

    public override void BindSubDialog(GameObject panelGo)
    {
        base.BindSubDialog(panelGo);
    }

    public override void Init()
    {
        base.Init();
        _txtTitle = PanelTran.Find("Content/TxtTitle").GetComponent<Text>();
        _txtBtnRecruit = PanelTran.Find("Content/BtnRecruit/TxtBtn").GetComponent<Text>();
        _txtDes = PanelTran.Find("Content/TxtDes").GetComponent<Text>();
        _boxerItemRoot = PanelTran.Find("Content/BoxerItemContent");
        _btnRecruit = PanelTran.Find("Content/BtnRecruit").GetComponent<MultiImageButton>();

        // The button is passed along so the shared handler can tell which button fired.
        _btnRecruit.onClick.AddListener(() => { OnMultBtnClick(_btnRecruit); });
    }

    public override void CanvasShowLogic()
    {
    }

    public override void CanvasHideLogic()
    {
        // Stops input on this step once another dialog is on top.
        SetVisble(false);
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);

        _txtTitle.text = LanguageManager.Instance.GetValue(1006010);
        _txtDes.text = LanguageManager.Instance.GetValue(1006012);
        _txtBtnRecruit.text = LanguageManager.Instance.GetValue(1006011);

        List<ClubCreateConfigContent> clubCreateConfigContents = new List<ClubCreateConfigContent>();
        ContentManager contentManager = ContentManager.Instance;
        clubCreateConfigContents = contentManager.DataToList(contentManager.DicClubCreateConfigContents);

        for (var i = 0; i < clubCreateConfigContents.Count; i++)
        {
            ClubCreateConfigMemberType type = clubCreateConfigContents[i].MemberType;
            switch (type)
            {
                // Only boxer entries make items here; flag and color entries belong to the club
                // creation step.
                case ClubCreateConfigMemberType.BoxerId:
                    ClubCreateBoxerItem item = new ClubCreateBoxerItem(UIComType.ClubCreateBoxerItem, _boxerItemRoot);
                    item.SetCom(clubCreateConfigContents[i], this);
                    item.SetVisble(true);
                    _listClubCreateBoxerItems.Add(item);
                    break;
                default:
                    break;
            }
        }
        // Preselecting the first boxer makes the stored id match a shown item and notifies
        // listeners.
        if (_listClubCreateBoxerItems.Count > 0)
        {
            SelectBoxer(_listClubCreateBoxerItems[0].Content.BoxerId);
        }

    }

    /// <summary>
    /// 回收在Dialog上做的功能按钮等UI组件（与资源管理无关的被动集合）
    /// </summary>
    public override void RecycleCom()
    {
        base.RecycleCom();
        // Each item is recycled before the list is cleared, so a later AfterShow does not stack
        // new items on old ones.
        for (var i = 0; i < _listClubCreateBoxerItems.Count; i++)
        {
            _listClubCreateBoxerItems[i].Recycle();
        }
        _listClubCreateBoxerItems.Clear();
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    public void SetVisble(bool b)
    {
        // Only raycast blocking changes, so the panel stays drawn but ignores input when false.
        _canvasGroup.blocksRaycasts = b;
    }

    public void SelectBoxer(int boxerId)
    {
        _tempBoxerId = boxerId;
        if (OnChangeSelectEvent != null)
            OnChangeSelectEvent(boxerId);
    }

    private void OnMultBtnClick(MultiImageButton btn)
    {
        if (btn == _btnRecruit)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            // The boxer id is set before creation completes, and this step is hidden last.
            BaseDialog<WelcomeDialog>.Instance.SetFirstBoxerId(_tempBoxerId);
            BaseDialog<WelcomeDialog>.Instance.CompleteCreate();
            BaseDialog<WelcomeDialog>.Instance.HideRecruit();
        }
    }
}
