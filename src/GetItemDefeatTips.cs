/*
 * Drives the failure panel inside TipsDialog that tells the player a resource is short and offers
 * two ways out: watching a rewarded video or opening the recharge dialog. TipsDialog builds one
 * instance with the panel root and the shared title text, then calls Show with a description. Show
 * fills the texts and icon, and enables the video button only when an ad is ready. Clicks go
 * through OnBtnClick, which reads the shown description again to decide whether a video grants
 * money or energy, so the description text is the state linking Show to the click.
 */
using UnityEngine;
using UnityEngine.UI;
using AdUnionPlugin;

public class GetItemDefeatTips
{
	private Transform _root = null;
	private Text _txtDes = null;
	private MultiImageButton _btnWatchAd = null;
	private MultiImageButton _btnRecharge = null;
	private Text _txtTitle = null;
	private Text _txtBtnWatchAd = null;
	private Text _txtBtnRecharge = null;
	private Image _imgIcon = null;
	/// <summary>
	/// Init runs its child lookups at once, so root must already contain TxtDes, ImgIcon,
	/// BtnWatchVideos and BtnRecharge, the last two with a TxtBtn child.
	/// </summary>
	public GetItemDefeatTips(Transform root, Text txtTitle)
	{
		_root = root;
		_txtTitle = txtTitle;
		Init();
	}
	
	private void Init()
	{
		_txtDes = _root.Find("TxtDes").GetComponent<Text>();
		_btnWatchAd = _root.Find("BtnWatchVideos").GetComponent<MultiImageButton>();
		_txtBtnWatchAd = _root.Find("BtnWatchVideos/TxtBtn").GetComponent<Text>();
		_btnRecharge = _root.Find("BtnRecharge").GetComponent<MultiImageButton>();
		_txtBtnRecharge = _root.Find("BtnRecharge/TxtBtn").GetComponent<Text>();
		_imgIcon = _root.Find("ImgIcon").GetComponent<Image>();
		_btnWatchAd.onClick.AddListener(()=>
		                                {
											OnBtnClick(_btnWatchAd);
		                                });
		_btnRecharge.onClick.AddListener(()=>
		                                 {
											OnBtnClick(_btnRecharge);
		                                 });
	}
	
	public void Show(string des, string title="", string imgPath="")
	{
		Debug.Log("+++ GetItemDefeatTips.Show");
		UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
		_root.gameObject.SetActive(true);
		// An omitted title keeps the default empty string and gets the localized notice title; a
		// null title would not match and is assigned as is.
		if(title == string.Empty)
		{
			_txtTitle.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_NoticeTitle);
		}
		else
		{
			_txtTitle.text = title;
		}
		if(imgPath == string.Empty)
		{
			_imgIcon.sprite = UITools.LoadSprite(UtilsTools.NoticeIconPath);
		}
		else
		{
			_imgIcon.sprite = UITools.LoadSprite(imgPath);
		}
		// The video button label follows the description; if it holds neither keyword, the label
		// keeps whatever the previous Show set.
		if(des.Contains("MONEY"))
		{
			_txtBtnWatchAd.text = "ADS 800 MONEY";
		}
		else if(des.Contains("ENERGY"))
		{
			_txtBtnWatchAd.text = "ADS 3 ENERGY";
		}
		
		_txtDes.text = des;
		_txtBtnRecharge.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_Recharge);
		
		/// 如果能够观看视频，显示观看视频按钮，否则隐藏观看视频按钮
		if(AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN))
		{
			_btnWatchAd.interactable = true; 
		}
		else
		{
			_btnWatchAd.interactable = false; 
		}
	}
	
	public void Hide()
	{
		_root.gameObject.SetActive(false);	
	}
	
	private void OnBtnClick(MultiImageButton btn)
	{
		if(btn == _btnWatchAd)
		{
			/// 当前提示金钱不足
			Debug.Log("+++ GetItemDefeatTips.OnBtnClick: " + _txtDes.text);
			// Keyed on the current description, matching either the English keyword or the Chinese
			// word for money. Video availability and the money reward flag are checked again here
			// because they can change after Show.
			if(_txtDes.text.Contains("MONEY") || _txtDes.text.Contains("金钱"))
			{
				UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
				if(AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerDataManager.Instance.HaveVideoAdAwardMoney)
				{
					// The reward is granted inside the callback handed to PlayVideo, not at click
					// time, and the whole TipsDialog is hidden before the reward is applied.
					AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, ()=>{
						//成功
						BaseDialog<TipsDialog>.Instance.Hide();
						PlayerDataManager.Instance.GetVideoAwardMoney();
						UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
					});
				}
			}
			/// 当前提示能量不足
			if(_txtDes.text.Contains("ENERGY") || _txtDes.text.Contains("能量"))
			{
				UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
				
				if(AlneNorAdManager.Instance.HaveVideo(AlneNorSdk.PAGE_MAIN) && PlayerDataManager.Instance.HaveVideoAdAwardEnergy)
				{
					AlneNorAdManager.Instance.PlayVideo(1, AlneNorSdk.PAGE_MAIN, ()=>{
						//成功
						BaseDialog<TipsDialog>.Instance.Hide();
						PlayerDataManager.Instance.GetVideoAwardEnergy();
						UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
					});
				}
			}
		}
		else if(btn == _btnRecharge)
		{
			UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
			// Opens the recharge dialog and then hides the tips dialog, so recharge takes the
			// place of this panel.
			BaseDialog<RechargeDialog>.Instance.PlayAnimDialogIn();
			BaseDialog<TipsDialog>.Instance.Hide();
		}
	}
}
