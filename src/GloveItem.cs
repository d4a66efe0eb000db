/*
 * One glove row in the glove shop menu. SetCom binds a save-data glove record and the owning
 * sub-dialog, fills the name, icon, price, unlock hint and up to three stat lines from the glove's
 * content entry, and subscribes to the dialog's preview and info-change events. RefreshInfo works
 * out the row's state from ownership, unlock status and the current boxer's equipped glove, then
 * shows exactly one of the buy button, select button, equipped marker or lock text. Clicking the
 * row previews the glove and, if it is still locked, offers a video that unlocks it early. Buy and
 * select clicks go to the dialog by glove id, and Recycle drops both subscriptions.
 */
using UnityEngine;
using UnityEngine.UI;


public class GloveItem : BaseComponet {

    /// <summary>
    /// Row states chosen by RefreshInfo; each one maps to a fixed set of visible widgets in
    /// SetDiffBtnVisble.
    /// </summary>
    enum BtnType {
        Buy,
        Select,
        Choosed,
        Lock
    }

    /// <summary>
    /// Marker for the glove currently being previewed, driven by RefreshClickChooseTips rather than
    /// by ownership.
    /// </summary>
    private GameObject _goImgIsActive;

    private Image _imgIcon;
    #region left bg

    private GameObject _goImgLock;

    private Text _txtCostMoney;
    #endregion

    #region right bg
    private Text _txtName;
    private MultiImageButton _btnSelect;
    private Text _txtBtnSelect;
    private MultiImageButton _btnBuy;
    private Text _txtBtnBuy;
    private GameObject _goImgChoosed;
    private Button _btnChoose;
    #endregion

    private ItemPropertyInfo[] _itemPropertyInfoArray;

    private JsonGloveInfo _gloveInfo;

    private MainMenuGloveSubDialog _gloveSubDialog;

    /// <summary>
    /// Grey tint for the icon while the glove is not owned; owned gloves use plain white.
    /// </summary>
    private Color _colorIconLock = new Color(0.45490196f, 0.45490196f, 0.45490196f, 1f);
    private Color _colorIconUnlock = Color.white;


    public GloveItem(UIComType type, Transform father)
        : base(type, father)
    {

    }

    public override void Init()
    {
        base.Init();

        _goImgIsActive = ComTran.Find("ImgIsActive").gameObject;

        _imgIcon = ComTran.Find("ImgMask/ImgIcon").GetComponent<Image>();
        #region left bg
        _goImgLock = ComTran.Find("ImgMask/ImgLock").gameObject;
        _txtCostMoney = ComTran.Find("ImgMask/ImgLock/TxtMoney").GetComponent<Text>();
        #endregion

        #region right bg
        _txtName = ComTran.Find("TxtName").GetComponent<Text>();

        _btnSelect = ComTran.Find("BtnSelect").GetComponent<MultiImageButton>();
        _txtBtnSelect = ComTran.Find("BtnSelect/TxtBtn").GetComponent<Text>();
        _btnBuy = ComTran.Find("BtnBuy").GetComponent<MultiImageButton>();
        _txtBtnBuy = ComTran.Find("BtnBuy/TxtBtn").GetComponent<Text>();
        _goImgChoosed = ComTran.Find("ImgChoosed").gameObject;

        _btnChoose = ComTran.Find("BtnChoose").GetComponent<Button>();

        _txtlock = ComTran.Find("Txtlock").GetComponent<Text>();
        _txtUnlockTitle = ComTran.Find("TxtlockTitle").GetComponent<Text>();
        #endregion

        // Three fixed stat slots that ShowGloveProperty fills in order; a glove with more nonzero
        // stats than slots shows only the first three.
        _itemPropertyInfoArray = new ItemPropertyInfo[3];
        Text txtTitle_0 = ComTran.Find("TxtPropertyName_0").GetComponent<Text>();
        Text txtTitle_1 = ComTran.Find("TxtPropertyName_1").GetComponent<Text>();
        Text txtTitle_2 = ComTran.Find("TxtPropertyName_2").GetComponent<Text>();
        Text txtValue_0 = ComTran.Find("TxtPropertyValue_0").GetComponent<Text>();
        Text txtValue_1 = ComTran.Find("TxtPropertyValue_1").GetComponent<Text>();
        Text txtValue_2 = ComTran.Find("TxtPropertyValue_2").GetComponent<Text>();

        _itemPropertyInfoArray[0] = new ItemPropertyInfo(txtTitle_0, txtValue_0);
        _itemPropertyInfoArray[1] = new ItemPropertyInfo(txtTitle_1, txtValue_1);
        _itemPropertyInfoArray[2] = new ItemPropertyInfo(txtTitle_2, txtValue_2);

        // Listeners are cleared before adding so a repeated Init leaves one handler per button.
        _btnChoose.onClick.RemoveAllListeners();
        _btnBuy.onClick.RemoveAllListeners();
        _btnSelect.onClick.RemoveAllListeners();

        _btnChoose.onClick.AddListener(() => OnClickToPreview());
        _btnBuy.onClick.AddListener(() => OnBtnClick(_btnBuy));
        _btnSelect.onClick.AddListener(() => OnBtnClick(_btnSelect));
    }

    public override void SetCom()
    {
        base.SetCom();
    }

    /// <summary>
    /// Must follow Init, since every widget written here is looked up there.
    /// </summary>
    public void SetCom(JsonGloveInfo jsonGloveInfo, MainMenuGloveSubDialog gloveSubDialog)
    {
        _gloveInfo = jsonGloveInfo;

        _gloveSubDialog = gloveSubDialog;

        GloveContent gloveContent = ContentManager.Instance.FindContent<GloveContent>(_gloveInfo.GloveId, ContentManager.Instance.DicGlovesContents);
        _imgIcon.sprite = UITools.LoadSprite(gloveContent.IconPath);
        _txtName.text = LanguageManager.Instance.GetValue(gloveContent.NameId);
         _txtBtnSelect.text = LanguageManager.Instance.GetValue(1001014);
        _txtBtnBuy.text = LanguageManager.Instance.GetValue(1001015);
        // The price text is the localized label followed directly by the Cost number, with nothing
        // added between them.
        _txtCostMoney.text = LanguageManager.Instance.GetValue(1001016) + gloveContent.Cost;

        _txtUnlockTitle.text = LanguageManager.Instance.GetValue(1001030);
        UnlockCondition condition = gloveContent.UnlockCondition;
        // Only ClubLv and GiftBag set the lock text. ClubLv inserts UnlockParam into the formatted
        // string, and any other condition leaves the text as it was.
        switch (condition) {
            case UnlockCondition.ClubLv:
                _txtlock.text = LanguageManager.Instance.GetValueToFormat(1001028, gloveContent.UnlockParam.ToString());
                break;
            case UnlockCondition.GiftBag:
                _txtlock.text = LanguageManager.Instance.GetValue(1001029);
                break;
        }


        ShowGloveProperty(gloveContent);

        RefreshInfo();
        
        // Both subscriptions added here are removed in Recycle with matching delegates.
        _gloveSubDialog.OnChangePreviewEvent += new MainMenuGloveSubDialog.OnChangePreviewHandle(RefreshClickChooseTips);
        _gloveSubDialog.OnInfoChangeEvent += new MainMenuGloveSubDialog.OnInfoChangeHandle(RefreshInfo);
    }

    /// <summary>
    /// Four outcomes: not owned and unlocked gives Buy, not owned and locked gives Lock, owned and
    /// worn by the current boxer gives Choosed, and owned otherwise gives Select. Also runs from
    /// the dialog's info-change event and after a video unlock.
    /// </summary>
    public void RefreshInfo() {
        if (!_gloveInfo.IsOwn) {
            _goImgLock.SetActive(true);
            _imgIcon.color = _colorIconLock;
            if (_gloveInfo.IsUnlock) {
                SetDiffBtnVisble(BtnType.Buy);
            } else {
                SetDiffBtnVisble(BtnType.Lock);
            }
        } else {
            _goImgLock.SetActive(false);
            _imgIcon.color = _colorIconUnlock;
            if (SaveDataManager.Instance.CurBoxerInfo.GloveId == _gloveInfo.GloveId) {
                SetDiffBtnVisble(BtnType.Choosed);
            } else {
                SetDiffBtnVisble(BtnType.Select);
            }
        }
    }

    #region private methods
    private Text _txtUnlockTitle;
    private Text _txtlock;

    /// <summary>
    /// Stats are checked in the fixed order vitality, strength, stamina, speed, and each nonzero
    /// one takes the next free slot. Example: vitality 0, strength 5, stamina 3 and speed 2 fill
    /// the slots with strength 5, stamina 3 and speed 2; if all four were nonzero, speed would be
    /// dropped.
    /// </summary>
    private void ShowGloveProperty(GloveContent content)
    {
        int vitality = content.Vitality;
        int strength = content.Strength;
        int stamina = content.Stamina;
        int speed = content.Speed;
        int index = 0;
        if (vitality != 0) {
            if (index < _itemPropertyInfoArray.Length) {
                _itemPropertyInfoArray[index].ShowTxt(PropertyType.Vitality, vitality);
                index++;
            }
        }
        if (strength != 0) {
            if (index < _itemPropertyInfoArray.Length) {
                _itemPropertyInfoArray[index].ShowTxt(PropertyType.Strength, strength);
                index++;
            }

        }
        if (stamina != 0) {
            if (index < _itemPropertyInfoArray.Length) {
                _itemPropertyInfoArray[index].ShowTxt(PropertyType.Stamina, stamina);
                index++;
            }


        }
        if (speed != 0) {
            if (index < _itemPropertyInfoArray.Length) {
                _itemPropertyInfoArray[index].ShowTxt(PropertyType.Speed, speed);
                index++;
            }
        }
        // Leftover slots are each rewritten with a zero vitality value, so all three slots are
        // written on every call; a glove with only one nonzero stat sends slots 1 and 2 through
        // here.
        for (int j = index; j < _itemPropertyInfoArray.Length; j++) {
            _itemPropertyInfoArray[j].ShowTxt(PropertyType.Vitality, 0);
        }

    }

    /// <summary>
    /// Every case sets all five widgets explicitly, so moving between states never leaves a widget
    /// from the previous state visible.
    /// </summary>
    private void SetDiffBtnVisble(BtnType type)
    {
        switch (type) {
            case BtnType.Buy:
                _btnBuy.gameObject.SetActive(true);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(false);
                _txtlock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Select:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(true);
                _goImgChoosed.SetActive(false);
                _txtlock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Choosed:
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(true);
                _txtlock.gameObject.SetActive(false);
                _txtUnlockTitle.gameObject.SetActive(false);
                break;
            case BtnType.Lock:
                
                _btnBuy.gameObject.SetActive(false);
                _btnSelect.gameObject.SetActive(false);
                _goImgChoosed.SetActive(false);
                _txtlock.gameObject.SetActive(true);
                _txtUnlockTitle.gameObject.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// The preview happens for every glove, locked or not. The lock check afterwards reads the
    /// save-data record found by id rather than the bound _gloveInfo.
    /// </summary>
    public void OnClickToPreview() {
        _gloveSubDialog.PreviewGlove(_gloveInfo.GloveId);
        Debug.Log("+++ GloveItem.OnClickToPreview " + _gloveInfo.GloveId);

        //判断是否是解锁的拳套，如果没有解锁

        JsonGloveInfo jsonGloveInfo = SaveDataManager.Instance.FindJsonGloveInfo(_gloveInfo.GloveId);
       

        if (!jsonGloveInfo.IsUnlock) {
            
             Debug.Log("+++ Select Glove is Locked");
           
            BaseDialog<MakeSureDialog>.Instance.Show();
            string desStr = "Watch the video to unlock the purchase function of the glove in advance";
            string leftBtnStr = "Yes!";
            string rightBtnStr = "Not Now";
            if (LanguageManager.Instance.CurLanguageType == LanguageType.Chinese) {
                desStr = "观看视频提前解锁该拳套的购买功能";
                leftBtnStr = "观看";
                rightBtnStr = "等等";
            }
            // The first action shows a video ad and registers a callback that unlocks the glove in
            // save data and then calls RefreshInfo to redraw this row. The second action only
            // hides the dialog.
            BaseDialog<MakeSureDialog>.Instance.SetMakeSureText(desStr, leftBtnStr, rightBtnStr, () => {
                Adunion4Unity.Instance.ShowVideoAd("20");
                AdVedioCallBack.Instance.SetCallback(() => {
                    SaveDataManager.Instance.UnlockGlove(_gloveInfo.GloveId);
                    RefreshInfo();
                    
                });
            },
            () => {
                BaseDialog<MakeSureDialog>.Instance.Hide();
            });
        }
    }

  
    #endregion

#region public methods

    /// <summary>
    /// Both branches pass only the glove id; the dialog does the buying or equipping, and this row
    /// changes its buttons only when RefreshInfo runs.
    /// </summary>
    public void OnBtnClick(Button btn)
    {
        if (btn == _btnBuy) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            _gloveSubDialog.BuyGlove(_gloveInfo.GloveId);
        } else if (btn == _btnSelect) {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            _gloveSubDialog.SelectGlove(_gloveInfo.GloveId);
        }
    }

    /// <summary>
    /// Broadcast to every row when the preview changes, so each compares the id with its own and
    /// only the previewed glove shows the marker.
    /// </summary>
    public void RefreshClickChooseTips(int gloveId)
    {
        if (gloveId == _gloveInfo.GloveId) {
            _goImgIsActive.SetActive(true);
        } else {
            _goImgIsActive.SetActive(false);
        }
    }

    /// <summary>
    /// Removing the handlers keeps a recycled row from reacting to later preview and info events;
    /// the new delegates match the added ones because they share target and method.
    /// </summary>
    public override void Recycle()
    {
        base.Recycle();
        _gloveSubDialog.OnChangePreviewEvent -= new MainMenuGloveSubDialog.OnChangePreviewHandle(RefreshClickChooseTips);
        _gloveSubDialog.OnInfoChangeEvent -= new MainMenuGloveSubDialog.OnInfoChangeHandle(RefreshInfo);
    }

   
    #endregion

}
