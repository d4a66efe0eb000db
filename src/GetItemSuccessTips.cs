/*
 * Plays the reward panel inside TipsDialog through an in, standby and out animation cycle. Show
 * fills the texts, the icon and an optional click callback, then plays the in clip; an animation
 * event at 1.0 on that clip switches to the standby loop. The OK button runs the callback and
 * plays the out clip. That clip's event asks TipsDialog for the next queued tip or hides the
 * dialog, so queued tips appear one after another.
 */
using UnityEngine;
using UnityEngine.UI;

public class GetItemSuccessTips
{
	/// <summary>
	/// One queued tip: icon path, description and an optional callback, held by TipsDialog until
	/// its turn comes.
	/// </summary>
	public class GetItemTipsData
	{
		public string IconPath;
		public string Des;
		public ClickCallBackHandle ClickHandle;	
		
		public GetItemTipsData(string iconPath, string des, ClickCallBackHandle clickHandle = null)
		{
			IconPath = iconPath;
			Des = des;
			ClickHandle = clickHandle;
		}
	}
	public delegate void ClickCallBackHandle();	
	/// <summary>
	/// Replaced on every Show, so only the callback of the tip on screen runs when OK is pressed.
	/// </summary>
	public ClickCallBackHandle TipsClickHandle;
	
	private const string ANIM_NAME_IN = "UI_GetItemSuccess_In";
	private const string ANIM_NAME_OUT = "UI_GetItemSuccess_Out";
	private const string ANIM_STANDBY = "UI_GetItemSuccess_Standbys";
	private Transform _root = null;
	private Text _txtDes = null;
	private Image _imgIcon = null;
	private MultiImageButton _btnOk = null;
	private Text _txtTitle = null;
	private Text _txtBtnOk = null;
	private Animation _anim = null;
	private AnimationEventLoader _animEventLoader = null;
	public GetItemSuccessTips(Transform root, Text txtTitle, Animation anim)
	{
		_anim = anim;
		// Binding happens here, before Init registers events on the in and out clips, so anim must
		// already hold both named clips.
		_animEventLoader = AnimationEventLoader.BuildBind(_anim);
		_root = root;
		_txtTitle = txtTitle;
		Init();
	}
	
	private void Init()
	{
		_txtDes = _root.Find("TxtDes").GetComponent<Text>();
		_imgIcon = _root.Find("ImgIcon").GetComponent<Image>();
		_btnOk = _root.Find("BtnOk").GetComponent<MultiImageButton>();
		_txtBtnOk = _root.Find("BtnOk/TxtBtn").GetComponent<Text>();
		
		_animEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_IN), 1.0f, OnInAnimEnd);
		_animEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_OUT), 1.0f, OnHideAnimEnd);
		
		_btnOk.onClick.AddListener(OnBtnClickOk);
	}
	
	public void Show(string spritePath, string des, ClickCallBackHandle handle = null)
	{
		UISounds.Instance.PlaySound(UISounds.UISoundType.GetItem);
		TipsClickHandle = handle;
		_txtBtnOk.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_GetItemBtnOk);
		_txtTitle.text = LanguageManager.Instance.GetValue((int)AllDefine.SystemLanguageModel.String_GetItemTitle);
		_txtDes.text = des;
		_imgIcon.sprite = UITools.LoadSprite(spritePath);
		_root.gameObject.SetActive(true);
		_anim.Play(ANIM_NAME_IN);
	}
	
	public void Hide()
	{
		_root.gameObject.SetActive(false);	
	}
	
	private void OnInAnimEnd()
	{
		_anim.Play(ANIM_STANDBY);	
	}
	
	public void OnHideAnimEnd()
	{
		// 如果还需要显示，显示下一条
		if(BaseDialog<TipsDialog>.Instance.HaveNextTipsToShow())
		{
			BaseDialog<TipsDialog>.Instance.ShowNextGetItemTips();
		}
		else
		{
			BaseDialog<TipsDialog>.Instance.Hide();		
		}
	}
	
	private void OnBtnClickOk()
	{
		UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
		if(TipsClickHandle != null)
		{
			TipsClickHandle();	
		}
		
		_anim.Play(ANIM_NAME_OUT);
	}
}
