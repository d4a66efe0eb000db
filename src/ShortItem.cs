/*
 * Drives one shorts card in the main-menu shorts list. SetCom binds the card to a saved
 * JsonShortInfo and its MainMenuShortSubDialog, fills it from the matching ShortContent, and
 * subscribes to the dialog's preview and info-change events; Recycle removes those subscriptions.
 * RefreshInfo picks one of four card states from ownership, the current boxer's short and the
 * unlock flag, and SetDiffBtnVisble applies that state. Clicking the card previews the short and,
 * if it is locked, offers a video to unlock it. Buy and select clicks are forwarded to the dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShortItem : BaseComponet
{
    /// <summary>
    /// The four mutually exclusive card states: buyable, owned but not worn, currently worn, and
    /// locked.
    /// </summary>
    private enum BtnType
    {
        Buy,
        Select,
        Choosed,
        Lock
    }

    private GameObject _goImgIsActive;
    private Image _imgIcon;
    private GameObject _goImgLock;
    private Text _txtCostMoney;
    private Text _txtName;
    private MultiImageButton _btnSelect;
    private Text _txtBtnSelect;
    private MultiImageButton _btnBuy;
    private Text _txtBtnBuy;
    private GameObject _goImgChoosed;
    private Button _btnChoose;

    private ItemPropertyInfo[] _itemPropertyInfoArray;

    private JsonShortInfo _shortInfo;
    private MainMenuShortSubDialog _shortSubDialog;

    /// <summary>
    /// Locked shorts tint the icon grey. Unlocked ones use white, which leaves the sprite's own
    /// colors unchanged.
    /// </summary>
    private Color _colorIconLock = new Color(0.45490196f, 0.45490196f, 0.45490196f, 1f);
    private Color _colorIconUnlock = new Color(1f, 1f, 1f, 1f);
    private Text _txtUnlockTitle;
    private Text _txtLock;

    public ShortItem(UIComType type, Transform father) : base(type, father)
    {

    }

    public override void Init()
    {
        base.Init();
        _goImgIsActive = ComTran.Find("ImgIsActive").gameObject;
        _imgIcon = ComTran.Find("ImgMask/ImgIcon").GetComponent<Image>();
        _goImgLock = ComTran.Find("ImgMask/ImgLock").gameObject;
        _txtCostMoney = ComTran.Find("ImgMask/ImgLock/TxtMoney").GetComponent<Text>();
        _txtName = ComTran.Find("TxtName").GetComponent<Text>();
        _btnSelect = ComTran.Find("BtnSelect").GetComponent<MultiImageButton>();
        _txtBtnSelect = ComTran.Find("BtnSelect/TxtBtn").GetComponent<Text>();
        _btnBuy = ComTran.Find("BtnBuy").GetComponent<MultiImageButton>();
        _txtBtnBuy = ComTran.Find("BtnBuy/TxtBtn").GetComponent<Text>();
        _goImgChoosed = ComTran.Find("ImgChoosed").gameObject;
        _btnChoose = ComTran.Find("BtnChoose").GetComponent<Button>();
        _txtUnlockTitle = ComTran.Find("TxtlockTitle").GetComponent<Text>();
        _txtLock = ComTran.Find("Txtlock").GetComponent<Text>();
        // Three fixed name/value text pairs. ShowShortProperty fills them in order, so a card can
        // display at most three nonzero stats.
        _itemPropertyInfoArray = new ItemPropertyInfo[3];
        Text tmpTxtPropertyName_0 = ComTran.Find("TxtPropertyName_0").GetComponent<Text>();
        Text tmpTxtPropertyName_1 = ComTran.Find("TxtPropertyName_1").GetComponent<Text>();
        Text tmpTxtPropertyName_2 = ComTran.Find("TxtPropertyName_2").GetComponent<Text>();
        Text tmpTxtPropertyValue_0 = ComTran.Find("TxtPropertyValue_0").GetComponent<Text>();
        Text tmpTxtPropertyValue_1 = ComTran.Find("TxtPropertyValue_1").GetComponent<Text>();
        Text tmpTxtPropertyValue_2 = ComTran.Find("TxtPropertyValue_2").GetComponent<Text>();
        _itemPropertyInfoArray[0] = new ItemPropertyInfo(tmpTxtPropertyName_0, tmpTxtPropertyValue_0);
        _itemPropertyInfoArray[1] = new ItemPropertyInfo(tmpTxtPropertyName_1, tmpTxtPropertyValue_1);
        _itemPropertyInfoArray[2] = new ItemPropertyInfo(tmpTxtPropertyName_2, tmpTxtPropertyValue_2);
        // Listeners are cleared before adding, so repeated Init calls on the same buttons leave
        // one handler each.
        _btnChoose.onClick.RemoveAllListeners();
        _btnBuy.onClick.RemoveAllListeners();
        _btnSelect.onClick.RemoveAllListeners();

        _btnChoose.onClick.AddListener(OnClickToPreview);
        _btnBuy.onClick.AddListener(() =>
        {
            OnBtnClick(_btnBuy);
        });

        _btnSelect.onClick.AddListener(() =>
        {
            OnBtnClick(_btnSelect);
        });
    }

    public override void SetCom()
    {
        base.SetCom();

    }
    /// <summary>
    /// Every later method needs _shortInfo and _shortSubDialog, so this must run before any click
    /// or refresh.
    /// </summary>
    public void SetCom(JsonShortInfo jsonShortInfo, MainMenuShortSubDialog shortSubDialog)
    {

        _shortInfo = jsonShortInfo;
        _shortSubDialog = shortSubDialog;
        var tmpShortContent =
                ContentManager.Instance.FindContent<ShortContent>(_shortInfo.ShortId,
                    ContentManager.Instance.DicShortsContents);
        _imgIcon.sprite = UITools.LoadSprite(tmpShortContent.IconPath);
        _txtName.text = LanguageManager.Instance.GetValue(tmpShortContent.NameId);
        _txtBtnSelect.text = LanguageManager.Instance.GetValue(1001014);
        _txtBtnBuy.text = LanguageManager.Instance.GetValue(1001015);
        _txtCostMoney.text = LanguageManager.Instance.GetValue(1001016) + tmpShortContent.Cost;
        _txtUnlockTitle.text = LanguageManager.Instance.GetValue(1001030);
        var tmpUnlockCondition = tmpShortContent.UnlockCondition;
        // Conditions other than ClubLv and GiftBag leave _txtLock with whatever text it held
        // before.
        switch (tmpUnlockCondition)
        {
            case UnlockCondition.ClubLv:
                _txtLock.text = LanguageManager.Instance.GetValueToFormat(1001028, tmpShortContent.UnlockParam.ToString());
                break;
            case UnlockCondition.GiftBag:
                _txtLock.text = LanguageManager.Instance.GetValue(1001029);
                break;
        }

        ShowShortProperty(tmpShortContent);
        RefreshInfo();
        // Each SetCom adds handlers. Recycle must run before the card is set again, or the events
        // would call this card twice.
        _shortSubDialog.OnChangePreviewEvent += RefreshClickChooseTips;
        _shortSubDialog.OnInfoChangeEvent += RefreshInfo;


    }

    /// <summary>
    /// If the short is owned and matches the current boxer's ShortId, the state is Choosed; if
    /// owned otherwise, Select. If not owned but IsUnlock is set, the state is Buy; otherwise Lock.
    /// Ownership alone decides the lock overlay and the icon tint.
    /// </summary>
    public void RefreshInfo()
    {

        if (_shortInfo.IsOwn)
        {
            _goImgLock.SetActive(false);
            _imgIcon.color = _colorIconUnlock;
            if (SaveDataManager.Instance.CurBoxerInfo.ShortId == _shortInfo.ShortId)
            {
                SetDiffBtnVisble(BtnType.Choosed);
            }
            else
            {
                SetDiffBtnVisble(BtnType.Select);
            }

        }
        else
        {
            _goImgLock.SetActive(true);
            _imgIcon.color = _colorIconLock;
            if (_shortInfo.IsUnlock)
            {
                SetDiffBtnVisble(BtnType.Buy);
            }
            else
            {
                SetDiffBtnVisble(BtnType.Lock);
            }


        }
    }

    /// <summary>
    /// Checks the stats in the order vitality, strength, stamina, speed and puts each nonzero one
    /// in the next free slot. For example, Vitality 0, Strength 5, Stamina 0, Speed 3 puts Strength
    /// 5 in slot 0 and Speed 3 in slot 1, and slot 2 gets Vitality with 0. If all four stats are
    /// nonzero, speed is dropped.
    /// </summary>
    private void ShowShortProperty(ShortContent content)
    {
        var tmpVigor = content.Vitality;
        var tmpStrength = content.Strength;
        var tmpStamina = content.Stamina;
        var tmpSpeedy = content.Speed;
        int index = 0;
        if (tmpVigor != 0 && index < _itemPropertyInfoArray.Length)
        {
            _itemPropertyInfoArray[index].ShowTxt(PropertyType.Vitality, tmpVigor);
            index++;

        }
        if (tmpStrength != 0 && index < _itemPropertyInfoArray.Length)
        {
            _itemPropertyInfoArray[index].ShowTxt(PropertyType.Strength, tmpStrength);
            index++;

        }
        if (tmpStamina != 0 && index < _itemPropertyInfoArray.Length)
        {
            _itemPropertyInfoArray[index].ShowTxt(PropertyType.Stamina, tmpStamina);
            index++;

        }
        if (tmpSpeedy != 0 && index < _itemPropertyInfoArray.Length)
        {
            _itemPropertyInfoArray[index].ShowTxt(PropertyType.Speed, tmpSpeedy);
            index++;

        }
        for (int i = index; i < _itemPropertyInfoArray.Length; i++)
        {
            _itemPropertyInfoArray[i].ShowTxt(PropertyType.Vitality, 0);
        }
    }

    /// <summary>
    /// Each case sets all five elements, so the card ends in one state whatever was shown before.
    /// The lock texts appear only in Lock.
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
            case BtnType.Select:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(true);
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

            case BtnType.Lock:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(false);
                _txtLock.gameObject.SetActive(true);
                _txtUnlockTitle.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// The preview happens on every click, locked or not. The lock check reads the saved record
    /// through SaveDataManager instead of _shortInfo.
    /// </summary>
    public void OnClickToPreview()
    {
        _shortSubDialog.PreviewShort(_shortInfo.ShortId);
        Debug.Log("+++ GloveItem.OnClickToPreview " + _shortInfo.ShortId);

        if (!SaveDataManager.Instance.FindJsonShortInfo(_shortInfo.ShortId).IsUnlock)
        {
            Debug.Log("+++ Select Short is Locked");

            BaseDialog<MakeSureDialog>.Instance.Show();
            string tmpStr = "Watch the video to unlock the purchase function of the shorts in advance";
            string tmpOk = "Yes!";
            string tmpCancel = "Not Now";
            // Only Chinese gets translated prompt texts; every other language keeps the English
            // defaults.
            if (LanguageManager.Instance.CurLanguageType == LanguageType.Chinese)
            {
                tmpStr = "观看视频提前解锁该短裤的购买功能";
                tmpOk = "观看";
                tmpCancel = "等等";
            }
            // On confirm, a video ad is requested and a callback is registered that unlocks the
            // short in the save data and refreshes this card. On cancel, the confirm dialog is
            // hidden.
            BaseDialog<MakeSureDialog>.Instance.SetMakeSureText(tmpStr, tmpOk, tmpCancel,
                () =>
                {
                    Adunion4Unity.Instance.ShowVideoAd("23");
                    AdVedioCallBack.Instance.SetCallback(() =>
                    {
                        SaveDataManager.Instance.UnlockShort(_shortInfo.ShortId);
                        RefreshInfo();
                    });
                },
                () =>
                {
                    BaseDialog<MakeSureDialog>.Instance.Hide();
                });



        }
    }
    /// <summary>
    /// Plays the click sound and hands the ShortId to the sub-dialog. The card's own buttons change
    /// only when RefreshInfo runs again.
    /// </summary>
    public void OnBtnClick(Button btn)
    {
        if (btn == _btnBuy)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            _shortSubDialog.BuyShort(_shortInfo.ShortId);
        }
        else if (btn == _btnSelect)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            _shortSubDialog.SelectShort(_shortInfo.ShortId);
        }
    }
    /// <summary>
    /// Every card listens to the same preview event, so cards whose ShortId matches show their
    /// active marker and all others hide theirs.
    /// </summary>
    public void RefreshClickChooseTips(int shortId)
    {
        if (shortId == _shortInfo.ShortId)
        {
            _goImgIsActive.SetActive(true);
        }
        else
        {
            _goImgIsActive.SetActive(false);
        }
    }

    /// <summary>
    /// Removes the handlers added in SetCom. On a card that never went through SetCom,
    /// _shortSubDialog is null and these lines throw.
    /// </summary>
    public override void Recycle()
    {
        base.Recycle();

        _shortSubDialog.OnChangePreviewEvent -= RefreshClickChooseTips;
        _shortSubDialog.OnInfoChangeEvent -= RefreshInfo;

    }
}
