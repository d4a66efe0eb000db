/*
 * Boxer choice entry shown while founding a club. Init finds the widgets and wires the select
 * button, and SetCom binds a config entry and the recruit dialog, shows the boxer's name, flag and
 * icon, and subscribes to the dialog's selection event. Clicking asks the dialog to select this
 * boxer, and the dialog's event then lights up the matching entry. Recycle removes the
 * subscription that SetCom added.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClubCreateBoxerItem : BaseComponet
{
    private Text _txtName;
    private Image _imgBoxerIcon;
    private Image _imgFlag;
    private GameObject _goIsActive;
    private Button _btnSelect;

    private ClubCreateConfigContent _content;

    private WelcomeRecruitSubDialog _recruitSubDialog;

    public ClubCreateBoxerItem(UIComType type, Transform father) : base(type, father)
    {

    }

    public ClubCreateConfigContent Content
    {
        get { return _content; }
    }

    public override void Init()
    {
        base.Init();

        _txtName = ComTran.Find("TxtName").GetComponent<Text>();
        _imgFlag = ComTran.Find("ImgFlag").GetComponent<Image>();
        _imgBoxerIcon = ComTran.Find("ImgIcon").GetComponent<Image>();
        _btnSelect = ComTran.Find("BtnSelect").GetComponent<Button>();
        _goIsActive = ComTran.Find("ImgIsActive").gameObject;

        _btnSelect.onClick.RemoveAllListeners();

        _btnSelect.onClick.AddListener(() => { OnBtnClick(_btnSelect); });
    }

    public void SetCom(ClubCreateConfigContent content, WelcomeRecruitSubDialog recruitSubDialog)
    {
        // This overload calls base.SetCom itself, so callers use only this one.
        base.SetCom();

        _recruitSubDialog = recruitSubDialog;
        _content = content;

        BoxerContent boxerContent = ContentManager.Instance.FindContent<BoxerContent>(content.BoxerId, ContentManager.Instance.DicBoxerContents);

        _txtName.text = boxerContent.Name;
        _imgFlag.sprite = UITools.LoadSprite(boxerContent.FlagIconPath);
        _imgBoxerIcon.sprite = UITools.LoadSprite(boxerContent.IconPath);

        _recruitSubDialog.OnChangeSelectEvent += RefreshSelect;
    }
    
    /// <summary>
    /// The id is compared with the config's BoxerId, so exactly the entries for the selected boxer
    /// show as active.
    /// </summary>
    private void RefreshSelect(int boxerId)
    {
        if (boxerId == Content.BoxerId)
        {
            _goIsActive.SetActive(true);
        }
        else
        {
            _goIsActive.SetActive(false);
        }
    }

    public override void Recycle()
    {
        base.Recycle();

        _recruitSubDialog.OnChangeSelectEvent -= RefreshSelect;
    }

    private void OnBtnClick(Button btn)
    {
        // The null check covers a click that arrives before SetCom has bound a dialog.
        if (btn == _btnSelect && _recruitSubDialog != null)
        {
            _recruitSubDialog.SelectBoxer(Content.BoxerId);
        }
    }
}
