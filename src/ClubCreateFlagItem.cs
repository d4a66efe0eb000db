/*
 * Shows one selectable flag in the club-founding dialog. SetCom stores the flag's config and the
 * owning dialog, loads the flag sprite and subscribes to the dialog's flag-change event. A click
 * asks the dialog to select this flag. The dialog then raises the event with the chosen id, every
 * subscribed item toggles its own highlight so only the matching one shows it, and Recycle removes
 * the subscription.
 */
using UnityEngine;
using UnityEngine.UI;


public class ClubCreateFlagItem : BaseComponet {
    private GameObject _goSelect;

    private Button _btnFlag;
    private Image _flagIcon;

    private ClubCreateConfigContent _content;
    private WelcomeCreateClubSubDialog _createClubSubDialog;

    public ClubCreateFlagItem(UIComType type, Transform father)
        : base(type, father)
    {

    }

    public ClubCreateConfigContent Content {
        get {
            return _content;
        }
    }
    public override void Init()
    {
        base.Init();

        _goSelect = ComTran.Find("Select").gameObject;

        _btnFlag = ComTran.Find("BtnFlag").GetComponent<Button>();
        // The Button and the Image sit on the same "BtnFlag" node, so the loaded flag sprite
        // becomes the button's face.
        _flagIcon = ComTran.Find("BtnFlag").GetComponent<Image>();

        // Clearing listeners first keeps a repeated Init from stacking a second click handler.
        _btnFlag.onClick.RemoveAllListeners();
        _btnFlag.onClick.AddListener(() => OnBtnClick(_btnFlag));
    }

    public override void SetCom()
    {
        base.SetCom();
    }

    public void SetCom(ClubCreateConfigContent content, WelcomeCreateClubSubDialog createClubSubDialog)
    {
        base.SetCom();
        _content = content;
        _createClubSubDialog = createClubSubDialog;
        _createClubSubDialog.OnChangeSelectFlagEvent += new WelcomeCreateClubSubDialog.OnChangeSelectFlagHandle(RefreshSelect);
        _flagIcon.sprite = UITools.LoadSprite(Content.FlagPath);
    }

    private void RefreshSelect(int flagId)
    {
        // Every flag item receives the same broadcast id, so choosing flag 3 shows the marker on
        // the item whose Id is 3 and hides it on all the others.
        if (flagId == Content.Id) {
            _goSelect.SetActive(true);
        } else {
            _goSelect.SetActive(false);
        }
    }

    public override void Recycle()
    {
        base.Recycle();
        _createClubSubDialog.OnChangeSelectFlagEvent -= new WelcomeCreateClubSubDialog.OnChangeSelectFlagHandle(RefreshSelect);
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnFlag) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            if (_createClubSubDialog != null) {
                _createClubSubDialog.SelectFlagIcon(Content);
            }
        }
    }
}
