/*
 * Shows the VIP offer dialog with localized texts for its benefits, fixed price labels and a join
 * button that starts an in-app purchase. PlayAnimIn shows the dialog and plays the in clip;
 * animation events on the in and out clips start the standby loop and hide the dialog. While
 * visible it listens to the save data's VIP activation event, so the join button updates as soon
 * as VIP is granted.
 */
using UnityEngine;
using UnityEngine.UI;

public class VipDialog : BaseDialog<VipDialog>
{
	private const string ANIM_NAME_DIALOG_IN = "UI_SuperStarClub_In";
	private const string ANIM_NAME_DIALOG_OUT = "UI_SuperStarClub_Out";
	private const string ANIM_NAME_STAND_BY= "UI_SuperStarClub_Standbys";
	
	private Text _txtTitle = null;
	private Text _txtDesTop = null;
	private Text _txtDesBottom = null;
	private Button _btnClose = null;
	private Text _txtMoneyName = null;
	private Text _txtMoneyDesInfo = null;
	private Text _txtEneryName = null;
	private Text _txtEnergyDesInfo = null;
	private Text _txtNoAdName = null;
	private Text _txtNoAdDesInfo = null;
	private MultiImageButton _btnJoin = null;
	private Text _txtBtnJoin = null;
	private Text _txtOriginalPrice = null;
	private Text _txtPrice = null;
	private Animation _anim = null;
	
	
	public override void Init()
	{
		base.Init();
		_txtTitle = PanelTran.Find("Window/Content/TxtTitle").GetComponent<Text>();
		_txtDesTop = PanelTran.Find("Window/Content/TxtInfo1").GetComponent<Text>();
		_txtDesBottom = PanelTran.Find("Window/Content/TxtInfo2").GetComponent<Text>();
		_btnClose = PanelTran.Find("Window/Content/BtnClose").GetComponent<Button>();
		_txtMoneyName = PanelTran.Find("Window/Content/ItemMoney/TxtName").GetComponent<Text>();
		_txtMoneyDesInfo = PanelTran.Find("Window/Content/ItemMoney/TxtInfo").GetComponent<Text>();
		_txtEneryName = PanelTran.Find("Window/Content/ItemEnergy/TxtName").GetComponent<Text>();
		_txtEnergyDesInfo = PanelTran.Find("Window/Content/ItemEnergy/TxtInfo").GetComponent<Text>();
		_txtNoAdName = PanelTran.Find("Window/Content/ItemNoAdv/TxtName").GetComponent<Text>();
		_txtNoAdDesInfo = PanelTran.Find("Window/Content/ItemNoAdv/TxtInfo").GetComponent<Text>();
		_btnJoin = PanelTran.Find("Window/Content/BtnJoin").GetComponent<MultiImageButton>();
		_txtBtnJoin = PanelTran.Find("Window/Content/BtnJoin/TxtBtn").GetComponent<Text>();
		_txtOriginalPrice = PanelTran.Find("Window/Content/TxtPrice/TxtOriginalPrice").GetComponent<Text>();
		_txtPrice = PanelTran.Find("Window/Content/TxtPrice").GetComponent<Text>();
		_anim = PanelTran.GetComponent<Animation>();
		
		_btnClose.onClick.AddListener(()=>
		                              {
											OnBtnClick(_btnClose);
		                              });
		_btnJoin.onClick.AddListener(()=>
		                             {
										OnMultBtnClick(_btnJoin);
		                             });
		// Events fire at 1.0 on each clip. The in clip's event starts the standby loop, and the
		// out clip's event hides the dialog, which is how the close button ends up hiding it.
		AnimationEventLoader ael = AnimationEventLoader.BuildBind(_anim);
		ael.AddAnimationEvent(_anim.GetClip(ANIM_NAME_DIALOG_IN), 1.0f, OnAnimInEndCallBack);
		ael.AddAnimationEvent(_anim.GetClip(ANIM_NAME_DIALOG_OUT), 1.0f, OnOutAnimEndCallBack);
	}
	
	public override void AfterShow()
	{
		base.AfterShow();
		UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
		_txtTitle.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_WelcomeVip);
		_txtDesTop.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_VipInfo1);
		_txtDesBottom.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_VipInfo2);
		_txtMoneyName.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_VipFreeMoney);
		_txtMoneyDesInfo.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_VipFreeMoneyDes);
		_txtEneryName.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_VipFreeEnergy);
		_txtEnergyDesInfo.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_VipFreeEnergyDes);
		_txtNoAdName.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_VipNoAd);
		_txtNoAdDesInfo.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_VipNoAdDes);
		// The price labels are fixed strings, neither localized nor read from the product.
		_txtOriginalPrice.text = "$15.99";
		_txtPrice.text = "$7.99";
		RefreshVipBtnState();
		// Subscribing in AfterShow and unsubscribing in AfterHide keeps one handler per visible
		// period; a show without a matching hide would add it twice and refresh twice per event.
		SaveDataManager.Instance.OnVipActivateEvent += RefreshVipBtnState;
	}
	
	public override void AfterHide()
	{
		base.AfterHide();
		SaveDataManager.Instance.OnVipActivateEvent -= RefreshVipBtnState;
	}
	
	public void PlayAnimIn()
	{
		Show(true);
		_anim.Play(ANIM_NAME_DIALOG_IN);
	}
	
	public void OnAnimInEndCallBack()
	{
		_anim.Play(ANIM_NAME_STAND_BY);
	}
	
	/// <summary>
	/// Only starts the out clip; the dialog stays shown until that clip's event calls
	/// OnOutAnimEndCallBack.
	/// </summary>
	public void PlayAnimOut()
	{
		_anim.Play(ANIM_NAME_DIALOG_OUT);
	}
	
	public void OnOutAnimEndCallBack()
	{
		Hide();
	}
	
	private void RefreshVipBtnState()
	{
		// A VIP player sees the owned label on a disabled button; everyone else gets the purchase
		// label and an enabled button.
		if(SaveDataManager.Instance.IsVip)
		{
			_txtBtnJoin.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_ObtainsVip);
			_btnJoin.interactable = false;
		}
		else
		{
			_txtBtnJoin.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_VipIAP);
			_btnJoin.interactable = true;
		}
	}
	
	private void OnBtnClick(Button btn)
	{
		if(btn == _btnClose)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			PlayAnimOut();
		}
	}
	
	private void OnMultBtnClick(MultiImageButton btn)
	{
		if(btn == _btnJoin)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			// Repeats the VIP check from RefreshVipBtnState as a guard alongside the disabled
			// button, so a VIP player starts no purchase.
			if(SaveDataManager.Instance.IsVip)
			{
				return;	
			}
			
			//sdk购买
			AlneNorPayProductContent product = UtilsTools.FindAlneNorPayProductContent(1001);
			
			// Looks up the product by its fixed id and passes its Id to the ad manager's purchase
			// call; the button changes later through the activation event, not here.
			AlneNorAdManager.Instance.InPurchasing(product.Id);
		}
	}
}
