/*
 * One boxer entry in the main menu boxer list. Init finds the child widgets and wires the buttons,
 * and SetCom binds a boxer and its dialog, fills the texts and subscribes to the dialog's preview
 * and info-change events. Clicks are forwarded to the dialog, which decides what happens; the
 * entry only redraws itself through RefreshInfo and RefreshClickChooseTips. Init must run before
 * SetCom, and each SetCom must be matched by a Recycle so the event handlers are removed.
 */
using UnityEngine;
using UnityEngine.UI;

public class BoxerItem : BaseComponet
{
    public delegate void ClickChooseHandle(int parm);

    private ClickChooseHandle _clickChooseHandle;

    private GameObject _goImgIsActive;
    private Image _imgIcon;
    private GameObject _goImgLock;
    private Text _txtCostMoney;
    private Text _txtBoxerName;
    private Image _imgFlag;
    private MultiImageButton _btnSelect;
    private Text _txtBtnSelect;
    private MultiImageButton _btnBuy;
    private Text _txtBtnBuy;
    private GameObject _goImgChoosed;
    private JsonBoxerInfo _boxerInfo;
    private Button _btnChoose;
    private Text _txtUnlockTitle;
    private Text _txtLock;

    private MainMenuBoxerSubDialog _boxerSubDialog;

    /// <summary>
    /// Grey tint of 116/255 on every color channel at full alpha; it darkens the icon of boxers the
    /// player does not own.
    /// </summary>
    private Color _colorIconLock = new Color(116 / 255f, 116 / 255f, 116 / 255f, 255 / 255f);
    private Color _colorIconUnlock = Color.white;

    /// <summary>
    /// The four mutually exclusive states of the action area. SetDiffBtnVisble shows the widgets
    /// for exactly one of them.
    /// </summary>
    private enum BtnType
    {
        Buy = 0,
        Select,
        Choosed,
        Lock
    }

    public BoxerItem(UIComType type, Transform father) : base(type, father)
    {

    }

    public override void Init()
    {
        base.Init();

        _goImgIsActive = ComTran.Find("ImgIsActive").gameObject;
        _imgIcon = ComTran.Find("ImgMask/ImgIcon").GetComponent<Image>();

        _goImgLock = ComTran.Find("ImgMask/ImgLock").gameObject;
        _txtCostMoney = ComTran.Find("ImgMask/ImgLock/TxtMoney").GetComponent<Text>();

        _txtBoxerName = ComTran.Find("TxtName").GetComponent<Text>();

        _imgFlag = ComTran.Find("ImgFlag").GetComponent<Image>();

        _btnSelect = ComTran.Find("BtnSelect").GetComponent<MultiImageButton>();
        _txtBtnSelect = ComTran.Find("BtnSelect/TxtBtn").GetComponent<Text>();

        _btnBuy = ComTran.Find("BtnBuy").GetComponent<MultiImageButton>();
        _txtBtnBuy = ComTran.Find("BtnBuy/TxtBtn").GetComponent<Text>();

        _goImgChoosed = ComTran.Find("ImgChoosed").gameObject;

        _btnChoose = ComTran.Find("BtnChoose").GetComponent<Button>();

        _txtUnlockTitle = ComTran.Find("TxtlockTitle").GetComponent<Text>();
        _txtLock = ComTran.Find("Txtlock").GetComponent<Text>();

        // Listeners are cleared first, so calling Init again on a reused entry still leaves one
        // handler per button.
        _btnChoose.onClick.RemoveAllListeners();
        _btnBuy.onClick.RemoveAllListeners();
        _btnSelect.onClick.RemoveAllListeners();

        // Tapping the card itself only previews the boxer; buy and select go through OnBtnClick.
        _btnChoose.onClick.AddListener(OnClickToPreview);
        _btnBuy.onClick.AddListener(() => { OnBtnClick(_btnBuy); });
        _btnSelect.onClick.AddListener(() => { OnBtnClick(_btnSelect); });
    }

    public override void SetCom()
    {
        base.SetCom();
    }

    public void SetCom(JsonBoxerInfo boxerInfo, MainMenuBoxerSubDialog boxerSubDialog)
    {
        _boxerInfo = boxerInfo;
        _boxerSubDialog = boxerSubDialog;
        
        // The static boxer data is looked up by BoxerId and supplies the icon, flag, name, cost
        // and unlock rule.
        BoxerContent content = ContentManager.Instance.FindContent<BoxerContent>(_boxerInfo.BoxerId, ContentManager.Instance.DicBoxerContents);

        _imgIcon.sprite = UITools.LoadSprite(content.IconPath);

        _imgFlag.sprite = UITools.LoadSprite(content.FlagIconPath);

        _txtBoxerName.text = content.Name;

        _txtBtnSelect.text = LanguageManager.Instance.GetValue(1001014);
        _txtBtnBuy.text = LanguageManager.Instance.GetValue(1001015);

        _txtCostMoney.text = LanguageManager.Instance.GetValue(1001016) + content.Cost;

        _txtUnlockTitle.text = LanguageManager.Instance.GetValue(1001030);

        // A ClubLv rule puts UnlockParam into the formatted text, and a GiftBag rule uses fixed
        // text. Any other rule leaves _txtLock as it was from the previous binding.
        switch (content.UnlockCondition)
        {
            case UnlockCondition.ClubLv:
                _txtLock.text = LanguageManager.Instance.GetValueToFormat(1001028, content.UnlockParam.ToString());
                break;
            case UnlockCondition.GiftBag:
                _txtLock.text = LanguageManager.Instance.GetValue(1001029);
                break;
            default:
                break;
        }

        // Display state is drawn once here; the subscriptions below keep it current afterwards.
        RefreshInfo();

        // Each SetCom adds these handlers again. Recycle removes them, so binding twice without a
        // Recycle would run each handler twice.
        _boxerSubDialog.OnChangePreviewEvent += RefreshClickChooseTips;

        _boxerSubDialog.OnInfoChangeEvent += RefreshInfo;
    }

    /// <summary>
    /// Every branch sets all five widgets, so no visibility carries over from the previous state.
    /// </summary>
    private void SetDiffBtnVisble(BtnType type)
    {
        switch (type)
        {
            case BtnType.Buy:
                _btnBuy.gameObject.SetActive(true);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(false);

                _txtLock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Choosed:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(true);

                _txtLock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Select:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(true);
                _goImgChoosed.SetActive(false);

                _txtLock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Lock:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(false);

                _txtLock.gameObject.SetActive(true);
                _txtUnlockTitle.gameObject.SetActive(true);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Only the entry whose id matches the previewed boxer shows its highlight; all other entries
    /// hide it.
    /// </summary>
    public void RefreshClickChooseTips(int boxerId)
    {
        if (boxerId == _boxerInfo.BoxerId)
        {
            _goImgIsActive.SetActive(true);
        }
        else
        {
            _goImgIsActive.SetActive(false);
        }
    }

    /// <summary>
    /// Not owned and unlocked gives Buy, not owned and locked gives Lock, owned and current gives
    /// Choosed, and any other owned boxer gives Select. Boxers the player does not own also get the
    /// lock overlay and the grey icon tint.
    /// </summary>
    public void RefreshInfo()
    {
        if (_boxerInfo.IsOwn == false)
        {
            _goImgLock.SetActive(true);

            _imgIcon.color = _colorIconLock;

            if (_boxerInfo.IsUnlock)
            {
                SetDiffBtnVisble(BtnType.Buy);
            }
            else
            {
                SetDiffBtnVisble(BtnType.Lock);
            }
        }
        else
        {
            _goImgLock.SetActive(false);

            _imgIcon.color = _colorIconUnlock;

            if (SaveDataManager.Instance.CurBoxerId == _boxerInfo.BoxerId)
            {
                SetDiffBtnVisble(BtnType.Choosed);
            }
            else
            {
                SetDiffBtnVisble(BtnType.Select);
            }
        }
    }

    /// <summary>
    /// Unsubscribing needs the dialog stored by SetCom, so Recycle must only follow a SetCom.
    /// </summary>
    public override void Recycle()
    {
        base.Recycle();

        _boxerSubDialog.OnChangePreviewEvent -= RefreshClickChooseTips;

        _boxerSubDialog.OnInfoChangeEvent -= RefreshInfo;
    }

    public void OnClickToPreview()
    {
        _boxerSubDialog.PreviewBoxer(_boxerInfo.BoxerId);
    }

    /// <summary>
    /// The click sound plays before the dialog is told to buy or select. The entry's own display
    /// does not change here.
    /// </summary>
    public void OnBtnClick(Button btn)
    {
        if (btn == _btnBuy)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            _boxerSubDialog.BuyBoxer(_boxerInfo.BoxerId);
        }
        else if (btn == _btnSelect)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            _boxerSubDialog.SelectBoxer(_boxerInfo.BoxerId);
        }
    }
}
