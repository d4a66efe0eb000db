/*
 * Club creation step of the welcome flow. Init looks up the name field, preview images, item roots
 * and the create button under the panel, so it must run before AfterShow. AfterShow localizes the
 * texts and builds a flag item and a color item for each matching config entry, then preselects
 * the first of each. Selecting an item updates the preview and raises a change event. The create
 * button either plays an animation on an empty name or hands the name and both icon paths to
 * WelcomeDialog and hides this step.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class WelcomeCreateClubSubDialog : BaseSubDialog
{
    // Event
    public delegate void OnChangeSelectColorHandle(int iconId);
    /// <summary>
    /// Raised by SelectColorIcon and SelectFlagIcon with the chosen config entry's Id, and only
    /// when something is subscribed.
    /// </summary>
    public event OnChangeSelectColorHandle OnChangeSelectColorEvent;
    public delegate void OnChangeSelectFlagHandle(int iconId);
    public event OnChangeSelectFlagHandle OnChangeSelectFlagEvent;

    private MultiImageButton _btnCreate;
    private Text _txtBtnCreate;
    private Transform _colorItemRoot;
    private Transform _flagItemRoot;
    private Image _imgColorIcon;
    private Image _imgFlagIcon;
    private InputField _inputFieldClubName;
    private Text _txtInputFieldTips;
    private RectTransform _rectTranInputCaret;
    private Text _txtClubNamTitle;
    private Text _txtColorTitle;
    private Text _txtFlagTitle;
    private Text _txtTitle;
    private Animation _anim;
    /// <summary>
    /// Filled in AfterShow and emptied in RecycleCom, so each show rebuilds the items from config.
    /// </summary>
    private List<ClubCreateColorItem> _colorItems = new List<ClubCreateColorItem>();
    private List<ClubCreateFlagItem> _flagItems = new List<ClubCreateFlagItem>();
    /// <summary>
    /// Paths of the last selected flag and color, read when the club is created; they stay null if
    /// no matching config entries exist.
    /// </summary>
    private string _tempFlagIconPath;
    private string _tempColorIconPath;

    /// <summary>
    /// Local y given to the caret the first time the name field is focused.
    /// </summary>
    private const float INPUTFIELD_CARET_OFFSET = 9;
    /// <summary>
    /// Applied to the field in Init, so a club name holds at most 16 characters.
    /// </summary>
    private const int INPUTFIELD_CHARACTER_LIMIT = 16;
    private const string ANIM_NAME_INPUT_FILED_INCONFORMITY = "CreateClubInputFieldInconformity";

    public override void BindSubDialog(GameObject panelGo)
    {
        base.BindSubDialog(panelGo);
    }

    /// <summary>
    /// 除了作为基类的Init()函数之外，这里的Init()是所有的Dialog必须要有的函数。
    /// </summary>
    public override void Init()
    {
        base.Init();

        _txtTitle = PanelTran.Find("Content/TxtTitle").GetComponent<Text>();
        _inputFieldClubName = PanelTran.Find("Content/ClubNameInput/InputField").GetComponent<InputField>();
        _txtInputFieldTips = PanelTran.Find("Content/ClubNameInput/InputField/Placeholder").GetComponent<Text>();
        _txtClubNamTitle = PanelTran.Find("Content/ClubNameInput/TxtClubName").GetComponent<Text>();
        _txtFlagTitle = PanelTran.Find("Content/FlagLogoSelect/TxtFlagLogoSelect").GetComponent<Text>();
        _txtColorTitle = PanelTran.Find("Content/FlagColourSelect/TxtFlagColourSelect").GetComponent<Text>();
        _imgFlagIcon = PanelTran.Find("Content/FlagPreview/Flag").GetComponent<Image>();
        _imgColorIcon = PanelTran.Find("Content/FlagPreview").GetComponent<Image>();


        _btnCreate = PanelTran.Find("Content/BtnNext").GetComponent<MultiImageButton>();
        _txtBtnCreate = PanelTran.Find("Content/BtnNext/TxtBtn").GetComponent<Text>();
        _flagItemRoot = PanelTran.Find("Content/FlagLogoSelect/FlagContent");
        _colorItemRoot = PanelTran.Find("Content/FlagColourSelect/ColorContent");
        // Animation on the name input block, played when create is pressed with an empty name.
        _anim = PanelTran.Find("Content/ClubNameInput").GetComponent<Animation>();

        // The button is passed along so the shared handler can tell which button fired.
        _btnCreate.onClick.AddListener(() => { OnMultBtnClick(_btnCreate); });

        _inputFieldClubName.characterLimit = INPUTFIELD_CHARACTER_LIMIT;
    }

    /// <summary>
    /// 定义Dialog是最上层显示的后的逻辑
    /// </summary>
    public override void CanvasShowLogic()
    {
    }

    /// <summary>
    /// 定义隐藏最上层Dialog后其他Dialog成为最上层显示的逻辑
    /// </summary>
    public override void CanvasHideLogic()
    {
        SetVisble(false);
    }

    public override void AfterShow()
    {
        base.AfterShow();
        UISounds.Instance.PlaySound(UISounds.UISoundType.DialogShow);
        // Update runs every UI tick only while this step is shown; AfterHide removes the same
        // handler.
        UITimerManager.Instance.UpdateDelegateEvent += Update;

        _txtTitle.text = LanguageManager.Instance.GetValue(1006004);
        _txtClubNamTitle.text = LanguageManager.Instance.GetValue(1006005);
        _txtFlagTitle.text = LanguageManager.Instance.GetValue(1006006);
        _txtColorTitle.text = LanguageManager.Instance.GetValue(1006007);
        _txtBtnCreate.text = LanguageManager.Instance.GetValue(1006009);
        _txtInputFieldTips.text = LanguageManager.Instance.GetValue(1006008);

        List<ClubCreateConfigContent> clubCreateConfigContents = new List<ClubCreateConfigContent>();
        clubCreateConfigContents = ContentManager.Instance.DataToList(ContentManager.Instance.DicClubCreateConfigContents);

        for (var i = 0; i < clubCreateConfigContents.Count; i++)
        {
            ClubCreateConfigMemberType type = clubCreateConfigContents[i].MemberType;

            switch (type)
            {
                // Flag entries and color entries each get their own item type under their own
                // root; other member types, such as the boxer entries used by the recruit step,
                // are skipped.
                case ClubCreateConfigMemberType.FlagIconPath:
                    ClubCreateFlagItem flagItem = new ClubCreateFlagItem(UIComType.ClubCreateFlagItem, _flagItemRoot);
                    flagItem.SetCom(clubCreateConfigContents[i], this);
                    flagItem.SetVisble(true);
                    _flagItems.Add(flagItem);
                    break;
                case ClubCreateConfigMemberType.ColorIconPath:
                    ClubCreateColorItem item = new ClubCreateColorItem(UIComType.ClubCreateColorItem, _colorItemRoot);
                    item.SetCom(clubCreateConfigContents[i], this);
                    item.SetVisble(true);
                    _colorItems.Add(item);
                    break;
                default:
                    break;
            }
        }

        // Preselecting the first item of each list fills the preview and the stored paths and
        // raises both change events.
        if (_flagItems.Count > 0)
        {
            SelectFlagIcon(_flagItems[0].Content);
        }
        if (_colorItems.Count > 0)
        {
            SelectColorIcon(_colorItems[0].Content);
        }

    }

    public override void Update()
    {
        base.Update();
        if (_inputFieldClubName.isFocused)
        {
            // The caret child is looked up only after the field is focused and is then cached, so
            // its position is set just that first time.
            if (_rectTranInputCaret == null)
            {
                _rectTranInputCaret = PanelTran.Find("Content/ClubNameInput/InputField/InputField Input Caret").GetComponent<RectTransform>();
                SetCaretPosition();
            }
            if (_inputFieldClubName.placeholder.enabled)
            {
                // The placeholder is hidden while the field has focus and is not turned back on
                // here.
                _inputFieldClubName.placeholder.enabled = false;
            }
        }
    }

    /// <summary>
    /// 隐藏Dialog之前的动作
    /// </summary>
    public override void AfterHide()
    {
        base.AfterHide();
        // Unhooks the Update subscribed in AfterShow, keeping the two calls paired.
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
    }

    /// <summary>
    /// 回收在Dialog上做的功能按钮等UI组件（与资源管理无关的被动集合）
    /// </summary>
    public override void RecycleCom()
    {
        base.RecycleCom();
        // Items are recycled and the lists cleared, so the next AfterShow does not add to stale
        // entries.
        for (var i = 0; i < _flagItems.Count; i++)
        {
            _flagItems[i].Recycle();
        }
        _flagItems.Clear();
        for (var i = 0; i < _colorItems.Count; i++)
        {
            _colorItems[i].Recycle();
        }
        _colorItems.Clear();
    }

    public void SetVisble(bool b)
    {
        // Only raycast blocking changes: the panel stays drawn but stops taking input when false.
        _canvasGroup.blocksRaycasts = b;
    }

    /// <summary>
    /// Stores the color path for creation, shows it as the preview background and notifies
    /// listeners with the entry Id.
    /// </summary>
    public void SelectColorIcon(ClubCreateConfigContent content)
    {
        _tempColorIconPath = content.ColorPath;
        _imgColorIcon.sprite = UITools.LoadSprite(content.ColorPath);
        if (OnChangeSelectColorEvent != null)
            OnChangeSelectColorEvent(content.Id);
    }

    /// <summary>
    /// Same as SelectColorIcon, but for the flag image drawn inside the preview.
    /// </summary>
    public void SelectFlagIcon(ClubCreateConfigContent content)
    {
        _tempFlagIconPath = content.FlagPath;
        _imgFlagIcon.sprite = UITools.LoadSprite(content.FlagPath);
        if (OnChangeSelectFlagEvent != null)
            OnChangeSelectFlagEvent(content.Id);
    }

    private void OnMultBtnClick(MultiImageButton btn)
    {
        if (btn == _btnCreate)
        {
            // Only an empty name is refused; a name made of spaces passes.
            if (_inputFieldClubName.text.Length <= 0)
            {
                _anim.Play(ANIM_NAME_INPUT_FILED_INCONFORMITY);
            }
            else
            {
                UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
                // The club data is set on WelcomeDialog before this step is hidden.
                BaseDialog<WelcomeDialog>.Instance.SetClubName(_inputFieldClubName.text);
                BaseDialog<WelcomeDialog>.Instance.SetClubFlagIconPath(_tempFlagIconPath);
                BaseDialog<WelcomeDialog>.Instance.SetClubColorIconPath(_tempColorIconPath);
                BaseDialog<WelcomeDialog>.Instance.HideCreateClub();
            }
        }
    }

    private void SetCaretPosition()
    {
        _rectTranInputCaret.localPosition = new Vector3(0, INPUTFIELD_CARET_OFFSET, 0);
    }
}
