/*
 * Drives one row of the recharge list. Init caches the row's texts, images and buy button, and
 * SetCom fills them from a RechargeListContent. A buy click maps that content's
 * AlneNorPayProductId to a pay product and starts the purchase with its Id. SetCom must run before
 * the first click, because OnBtnClick reads _contentData.
 */
using Assets.Scripts.Sdk;
using UnityEngine;
using UnityEngine.UI;

public class RechargeItem : BaseComponet
{

    private Text _txtName;
    private Text _txtPrice;
    private Text _txtSpeculativePrice;
    private Text _txtItemNum;
    private Image _imgIcon;
    private Image _imgItemIcon;
    private MultiImageButton _btnBuy;
    private Text _txtBtnBuy;

    private RechargeListContent _contentData;

    public RechargeItem(UIComType type, Transform father) : base(type, father)
    {

    }

    public override void Init()
    {
        base.Init();

        _txtName = ComTran.Find("TxtName").GetComponent<Text>();
        _txtPrice = ComTran.Find("TxtPrice").GetComponent<Text>();
        _txtSpeculativePrice = ComTran.Find("TxtPrice/TxtOriginalPrice").GetComponent<Text>();
        _txtItemNum = ComTran.Find("TxtPrice/TxtNumber").GetComponent<Text>();
        _imgIcon = ComTran.Find("Img").GetComponent<Image>();
        _imgItemIcon = ComTran.Find("TxtPrice/TxtNumber/Img").GetComponent<Image>();
        _btnBuy = ComTran.Find("BtnBuy").GetComponent<MultiImageButton>();
        _txtBtnBuy = ComTran.Find("BtnBuy/TxtBtn").GetComponent<Text>();

        // Clearing the listeners first means a second Init on the same button does not add another
        // handler.
        _btnBuy.onClick.RemoveAllListeners();
        _btnBuy.onClick.AddListener(() =>
        {
            OnBtnClick(_btnBuy);
        });
    }

    public void SetCom(RechargeListContent content)
    {
        _contentData = content;
        _imgIcon.sprite = UITools.LoadSprite(_contentData.IconPath);
        _imgItemIcon.sprite = UITools.LoadSprite(_contentData.ItemIconPath);
        _txtName.text = LanguageManager.Instance.GetValue(_contentData.TitleId);

        _txtBtnBuy.text = LanguageManager.Instance.GetValue(1014004);
        // Prices are shown as the content's ready-made strings and are not formatted here; only
        // the item count is converted from a number.
        _txtSpeculativePrice.text = _contentData.OverSeasSpeculativePrice;
        _txtPrice.text = _contentData.OverSeasPrice;
        _txtItemNum.text = _contentData.ItemCount.ToString();

    }

    public override void Recycle()
    {
        base.Recycle();



    }

    private void OnBtnClick(MultiImageButton btn)
    {
        if (btn == _btnBuy)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            // The purchase uses the pay product's Id, while the log prints its ProductId.
            var sdkPaySdkData = UtilsTools.FindAlneNorPayProductContent(_contentData.AlneNorPayProductId);
            AlneNorAdManager.Instance.InPurchasing(sdkPaySdkData.Id);
            Debug.Log("@#OnBtnClick" + sdkPaySdkData.ProductId);

        }
    }
}
