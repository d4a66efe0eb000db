/*
 * Singleton dialog that hosts two panels sharing one title: a success panel for items received and
 * a failure panel for shortages. Success tips are queued. Every Show*Tips call formats a localized
 * description and passes it to PaddingGetItemTips, which enqueues it and shows it at once only if
 * the dialog is hidden; otherwise the success panel pulls the next entry when its out animation
 * ends. Failure tips bypass the queue, show the dialog with its close button and hand a
 * description to the failure panel.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Collections;
using AdUnionPlugin;

public class TipsDialog : BaseDialog<TipsDialog>
{
	private Text _txtTitle = null;
	private Transform _getItemSuccessRoot = null;
	private Transform _getItemDefeatRoot = null;
	private GetItemSuccessTips _getItemSuccessTips = null;
	private GetItemDefeatTips _getItemDefeatTips = null;
	private Button _btnClose = null;
	/// <summary>
	/// Pending success tips in arrival order; entries wait here while another tip is on screen.
	/// </summary>
	private Queue<GetItemSuccessTips.GetItemTipsData> _queueGetItemBackfillTips = new Queue<GetItemSuccessTips.GetItemTipsData>();
	private Animation _anim = null;
	
	public override void Init()
	{
		base.Init();
		_txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
		_getItemSuccessRoot = PanelTran.Find("Window/Content/GetItemSuccess");
		_getItemDefeatRoot = PanelTran.Find("Window/Content/GetItemDefeat");
		_btnClose = PanelTran.Find("BtnClose").GetComponent<Button>();
		_anim = PanelTran.GetComponent<Animation>();
		
		// Both panels write into the same title text, so whichever panel was shown last owns it.
		_getItemSuccessTips = new GetItemSuccessTips(_getItemSuccessRoot, _txtTitle, _anim);
		_getItemDefeatTips = new GetItemDefeatTips(_getItemDefeatRoot, _txtTitle);
		
		_btnClose.onClick.AddListener(()=>
		                              {OnBtnClick(_btnClose);});
	}
	
	public override void CanvasHideLogic()
	{
		base.CanvasHideLogic();
		// Unity's object check skips Stop when the Animation was never found or has been
		// destroyed.
		if(_anim)
		{
			_anim.Stop();
		}
	}
	
	public override void AfterShow()
	{
		base.AfterShow();
	}
	
	public override void AfterHide()
	{
		base.AfterHide();
	}
	
	/// <summary>
	/// 购买成功
	/// </summary>
	public void ShowBuySuccessTips(string spritePath, GetItemSuccessTips.ClickCallBackHandle handle = null)
	{
		PaddingGetItemTips(spritePath, LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_BuySuccess), handle);
	}
	
	
	public void ShowGetItemTips(string spritePath, string name, GetItemSuccessTips.ClickCallBackHandle handle = null)
	{
		string des = LanguageManager.Instance.GetValueToFormat((int)AllDefine.SystemLanguageModel.String_GetItemDes, name);
		PaddingGetItemTips(spritePath, des, handle);
	}
	
	public void ShowGetItemTips(string spritePath, string name, int count, GetItemSuccessTips.ClickCallBackHandle handle = null)
	{
		// Formats the name and the count, converted to a string, into the localized template.
		string des = LanguageManager.Instance.GetValueToFormat((int)AllDefine.SystemLanguageModel.String_GetItemDesNoCount, name, count.ToString());
		PaddingGetItemTips(spritePath, des, handle);
	}
	
	
	public void ShowUlockItemTips(string spritePath, string name, GetItemSuccessTips.ClickCallBackHandle handle = null)
	{
		string des = LanguageManager.Instance.GetValueToFormat((int)AllDefine.SystemLanguageModel.String_UnlockItem, name);
		PaddingGetItemTips(spritePath, des, handle);
	}
	
	
	public void ShowDayAwardTips(int moneyCount, GetItemSuccessTips.ClickCallBackHandle handle = null)
	{
		string des = LanguageManager.Instance.GetValueToFormat((int)AllDefine.SystemLanguageModel.String_DayGetMoney, moneyCount.ToString());
		PaddingGetItemTips(UtilsTools.MoneyIconPath, des, handle);
	}
	
	/// <summary>
	/// 购买活力提示
	/// </summary>
	public void BuyEnergyTips()
	{
		// Each failure tip hides both panels before showing the failure one, so a success tip on
		// screen is replaced rather than stacked; the close button is shown so the player can
		// leave without watching or recharging.
		Show();
		SetBtnCloseVisble(true);
		BaseDialog<TipsDialog>.Instance.SetHierarchy(true, 0);
		HideAllTips();
		
		string title = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_NoticeNoEnoughTitle);
		string des = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_NoticeNoEnough);
		string imgPath = UtilsTools.EnergyIconPath;
		
		_getItemDefeatTips.Show(title, des, imgPath);
	}
	
	/// <summary>
	/// 购买金钱提示
	/// </summary>
	public void BuyMoneyTips()
	{
		Show();
		SetBtnCloseVisble(true);
		BaseDialog<TipsDialog>.Instance.SetHierarchy(true, 0);
		HideAllTips();
		string title = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_NoticeMoneyNoEnoughTitle);
		string des = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_NoticeNoEnough);
		string imgPath = UtilsTools.MoneyIconPath;
		
		_getItemDefeatTips.Show(title, des, imgPath);
	}
	
	public void ShowMoneyNoEnouoghTips()
	{
		Show();
		SetBtnCloseVisble(true);
		BaseDialog<TipsDialog>.Instance.SetHierarchy(true, 0);
		HideAllTips();
		
		string des = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_MoneyNoEnoungh);
		
		// Only a description is passed, so the failure panel falls back to the localized notice
		// title and the default notice icon.
		_getItemDefeatTips.Show(des);
	}
	
	//竞技比赛门票不足提示
	public void ShowCompetitionCostNoEnoughTips()
	{
		Show();
		SetBtnCloseVisble(true);
		BaseDialog<TipsDialog>.Instance.SetHierarchy(true, 0);
		HideAllTips();
		
		string des = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_CompetitionCostNoEnough);
		
		_getItemDefeatTips.Show(des);
	}
	
	public void ShowNextGetItemTips()
	{
		// Dequeue throws on an empty queue, so callers must enqueue first or check
		// HaveNextTipsToShow. The close button is hidden so a success tip is left through its OK
		// button, which drives the queue.
		GetItemSuccessTips.GetItemTipsData data = _queueGetItemBackfillTips.Dequeue();
		Show(true, 0);
		SetBtnCloseVisble(false);
		HideAllTips();
		_getItemSuccessTips.Show(data.IconPath, data.Des, data.ClickHandle);
	}
	
	public bool HaveNextTipsToShow()
	{
		if(_queueGetItemBackfillTips.Count > 0)
		{
			return true;
		}
		return false;
	}
	/// <summary>
	/// 填充获得物品提示的数据
	/// </summary>
	public void PaddingGetItemTips(string spritePath, string des, GetItemSuccessTips.ClickCallBackHandle handle = null)
	{
		GetItemSuccessTips.GetItemTipsData data = new GetItemSuccessTips.GetItemTipsData(spritePath, des, handle);
		_queueGetItemBackfillTips.Enqueue(data);
		
		// Example: two tips are added back to back. The first finds the dialog hidden and is shown
		// at once; the second finds it visible and waits until the first tip's out animation calls
		// ShowNextGetItemTips.
		if(BaseDialog<TipsDialog>.Instance.IsVisble) 
		{
			return;
		}
		else
		{
			ShowNextGetItemTips();
		}
	}
	
	public void HideAllTips()
	{
		_getItemSuccessTips.Hide();
		_getItemDefeatTips.Hide();
	}
	
	private void SetBtnCloseVisble(bool b)
	{
		_btnClose.gameObject.SetActive(b);
	}
	
	public void OnBtnClick(Button btn)
	{
		if(btn == _btnClose)
		{
			Hide();
		}
	}
}
