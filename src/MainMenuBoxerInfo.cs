/*
 * Fills the main-menu boxer panel: name, win record, four property rows and a four-axis radar
 * image. Each public Refresh method looks up the boxer's static content and saved record and picks
 * glove and shorts content. It then calls RefreshOtherInfo for the name and record, and
 * RefreshInfo for the stats. RefreshInfo adds the glove and shorts values per property and passes
 * base and bonus to one nested MainMenuPorpertyInfo per property. It also feeds the
 * base-plus-bonus totals to the radar. The boxer menu takes both item ids from the save, while the
 * glove and shorts menus take one id from the caller and the other from the save.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuBoxerInfo
{
    /// <summary>
    /// Slots in the radar polygon's weight array: vitality 0, strength 1, speed 2, stamina 3. The
    /// stamina and speed slots are not in the order these constants are declared.
    /// </summary>
    private const int RADAR_VIT_INDEX = 0;
    private const int RADAR_STR_INDEX = 1;
    private const int RADAR_STA_INDEX = 3;
    private const int RADAR_SPE_INDEX = 2;

    private GameObject _rootGo;
    private Transform _rootTran;

    private Text _txtBoxerNameTitle;
    private Text _txtBoxerName;
    private PolygonImage _raderImg;
    private Text _txtVIT;
    private Text _txtSTR;
    private Text _txtSTA;
    private Text _txtSPE;
    private Text _txtRate;




    private MainMenuPorpertyInfo _vitailtyInfo;
    private MainMenuPorpertyInfo _strengthInfo;
    private MainMenuPorpertyInfo _staminaInfo;
    private MainMenuPorpertyInfo _speedInfo;

    public MainMenuBoxerInfo(GameObject root)
    {
        // Both the root object and its transform are kept, and Init resolves every child widget
        // immediately, so the root passed in must already hold the child hierarchy Init searches.
        _rootGo = root;
        _rootTran = root.transform;
        Init();
    }



    /// <summary>
    /// Transform.Find returns null for a path that does not exist, and the GetComponent call on
    /// that null then throws. The child names in the prefab must therefore match these path strings
    /// exactly.
    /// </summary>
    private void Init()
    {
        _txtBoxerNameTitle = _rootTran.Find("BoxerInfo/BoxerTitalName").GetComponent<Text>();
        _txtBoxerName = _rootTran.Find("BoxerInfo/TxtName").GetComponent<Text>();
        _raderImg = _rootTran.Find("PorpertyRadar/ImgRadar").GetComponent<PolygonImage>();
        _txtVIT = _rootTran.Find("PorpertyRadar/VIT").GetComponent<Text>();
        _txtSTR = _rootTran.Find("PorpertyRadar/STR").GetComponent<Text>();
        _txtSTA = _rootTran.Find("PorpertyRadar/STA").GetComponent<Text>();
        _txtSPE = _rootTran.Find("PorpertyRadar/SPE").GetComponent<Text>();
        _txtRate = _rootTran.Find("TxtRate").GetComponent<Text>();

        // Each property row gets its own helper bound to one child object. The PropertyType passed
        // here decides which name label that row shows on every refresh.
        _vitailtyInfo = new MainMenuPorpertyInfo(PropertyType.Vitality, _rootTran.Find("VitatilyInfo").gameObject);

        _strengthInfo = new MainMenuPorpertyInfo(PropertyType.Strength, _rootTran.Find("StrengthInfo").gameObject);

        _staminaInfo = new MainMenuPorpertyInfo(PropertyType.Stamina, _rootTran.Find("StaminaInfo").gameObject);

        _speedInfo = new MainMenuPorpertyInfo(PropertyType.Speed, _rootTran.Find("SpeedInfo").gameObject);
    }


    /// <summary>
    /// 拳手菜单刷新拳手装备信息
    /// </summary>
    public void RefreshInfoInBoxerMenu(int boxerId)
    {
        // Both equipment ids come from the saved record, so the panel shows the boxer as currently
        // equipped.
        ContentManager contentManager = ContentManager.Instance;
        BoxerContent boxerContent = contentManager.FindContent<BoxerContent>(boxerId, contentManager.DicBoxerContents);
        JsonBoxerInfo jsonBoxerInfo = SaveDataManager.Instance.FindJsonBoxerInfo(boxerId);

        int shorId = jsonBoxerInfo.ShortId;
        int gloveId = jsonBoxerInfo.GloveId;

        ShortContent shortContent = contentManager.FindContent<ShortContent>(shorId, contentManager.DicShortsContents);
        GloveContent gloveContent = contentManager.FindContent<GloveContent>(gloveId, contentManager.DicGlovesContents);

        // Name and record come from the save, while the stats come from static content. The two
        // calls write to separate widgets, so their order does not change the result.
        RefreshOtherInfo(jsonBoxerInfo);

        RefreshInfo(boxerContent, gloveContent, shortContent);

    }


    /// <summary>
    /// 拳手菜单刷新拳手手套信息
    /// </summary>
    public void RefreshInfoInGloveMenu(int boxerId, int gloveId)
    {
        // The glove comes from the caller's gloveId rather than the save, while the shorts stay
        // the saved ones, so the stats show the boxer with the glove chosen in that menu.
        ContentManager contentManager = ContentManager.Instance;
        BoxerContent boxerContent = contentManager.FindContent<BoxerContent>(boxerId, contentManager.DicBoxerContents);
        JsonBoxerInfo jsonBoxerInfo = SaveDataManager.Instance.FindJsonBoxerInfo(boxerId);

        int shorId = jsonBoxerInfo.ShortId;

        ShortContent shortContent = contentManager.FindContent<ShortContent>(shorId, contentManager.DicShortsContents);
        GloveContent gloveContent = contentManager.FindContent<GloveContent>(gloveId, contentManager.DicGlovesContents);

        RefreshOtherInfo(jsonBoxerInfo);

        RefreshInfo(boxerContent, gloveContent, shortContent);

    }

    /// <summary>
    /// 拳手菜单刷新拳手短裤信息
    /// </summary>
    public void RefreshInfoInShortMenu(int boxerId, int shortId)
    {
        // The mirror of the glove menu: the shorts come from the caller's shortId and the glove
        // stays the saved one.
        ContentManager contentManager = ContentManager.Instance;
        BoxerContent boxerContent = contentManager.FindContent<BoxerContent>(boxerId, contentManager.DicBoxerContents);
        JsonBoxerInfo jsonBoxerInfo = SaveDataManager.Instance.FindJsonBoxerInfo(boxerId);

        int gloveId = jsonBoxerInfo.GloveId;


        GloveContent gloveContent = contentManager.FindContent<GloveContent>(gloveId, contentManager.DicGlovesContents);
        ShortContent shortContent = contentManager.FindContent<ShortContent>(shortId, contentManager.DicShortsContents);

        RefreshOtherInfo(jsonBoxerInfo);

        RefreshInfo(boxerContent, gloveContent, shortContent);

    }


    /// <summary>
    /// Example: shorts vitality 10 and glove vitality 5 give an equip value of 15. With a base
    /// vitality of 100, the vitality row receives (100, 15) and the radar receives 115.
    /// </summary>
    private void RefreshInfo(BoxerContent boxerContent, GloveContent gloveContent, ShortContent shortContent)
    {

        // Axis labels are looked up on every refresh rather than once in Init, so they always
        // reflect what LanguageManager returns at that moment.
        _txtVIT.text = LanguageManager.Instance.GetValue(1001018);
        _txtSTR.text = LanguageManager.Instance.GetValue(1001019);
        _txtSTA.text = LanguageManager.Instance.GetValue(1001020);
        _txtSPE.text = LanguageManager.Instance.GetValue(1001021);

        int vitEquipValue = shortContent.Vitality + gloveContent.Vitality;
        int strEquipValue = shortContent.Strength + gloveContent.Strength;
        int staEquipValue = shortContent.Stamina + gloveContent.Stamina;
        int speEquipValue = shortContent.Speed + gloveContent.Speed;

        _vitailtyInfo.RefreshInfo(boxerContent.Vitality, vitEquipValue);
        _strengthInfo.RefreshInfo(boxerContent.Strength, strEquipValue);
        _staminaInfo.RefreshInfo(boxerContent.Stamina, staEquipValue);
        _speedInfo.RefreshInfo(boxerContent.Speed, speEquipValue);

        int vitAllValue = boxerContent.Vitality + vitEquipValue;
        int strAllValue = boxerContent.Strength + strEquipValue;
        int staAllValue = boxerContent.Stamina + staEquipValue;
        int speAllValue = boxerContent.Speed + speEquipValue;

        SetRadarImg(vitAllValue, strAllValue, staAllValue, speAllValue);

    }

    /// <summary>
    /// Sets the title label from a localized key, the name from the saved record, and the record
    /// text built by FormatWinRate.
    /// </summary>
    private void RefreshOtherInfo(JsonBoxerInfo jsonBoxerInfo)
    {
        _txtBoxerNameTitle.text = LanguageManager.Instance.GetValue(1001008);
        _txtBoxerName.text = jsonBoxerInfo.Name;
        _txtRate.text = FormatWinRate(jsonBoxerInfo.WinCount, jsonBoxerInfo.TotalCount);
    }

    /// <summary>
    /// Each weight is the total divided by 500, so 115 becomes 0.23 and 500 becomes 1.0. No clamp
    /// is applied, so totals above 500 give weights above 1.
    /// </summary>
    private void SetRadarImg(int vit, int str, int sta, int spe)
    {
        _raderImg.edgeWeights.Weights[RADAR_VIT_INDEX] = vit / 500f;
        _raderImg.edgeWeights.Weights[RADAR_STR_INDEX] = str / 500f;
        _raderImg.edgeWeights.Weights[RADAR_STA_INDEX] = sta / 500f;
        _raderImg.edgeWeights.Weights[RADAR_SPE_INDEX] = spe / 500f;

        // Toggling enabled off and back on runs the Graphic disable and enable path, which marks
        // the image dirty so it redraws with the weights just written in place.
        _raderImg.enabled = false;
        _raderImg.enabled = true;
    }

    /// <summary>
    /// With zero wins this returns a fixed localized string instead of a rate. Otherwise the rate
    /// is wins over total times 100, formatted to two decimals: 3 wins of 4 gives "75.00". The
    /// format key then receives the win count and that string.
    /// </summary>
    private string FormatWinRate(int winCount, int totalCount)
    {
        if (winCount == 0)
        {
            return LanguageManager.Instance.GetValue(1001033);
        }

        float rate = ((float)winCount / totalCount) * 100;

        string rateStr = LanguageManager.Instance.GetValueToFormat(1001034, winCount.ToString(), rate.ToString("F2"));

        return rateStr;
    }


    /// <summary>
    /// 属性栏信息
    /// </summary>
    public class MainMenuPorpertyInfo
    {


        /// <summary>
        /// Rich-text colors: the first wraps the boxer's base value, the second wraps the equipment
        /// bonus text.
        /// </summary>
        private const string COLOR_PROPERTY = "#DE542AFF";
        private const string COLOR_EQUIP = "#FFE180FF";


        private GameObject _rootGo;
        private Transform _rootTran;

        private PropertyType _propertyType;

        private Text _txtName;

        /// <summary>
        /// Two fill bars share the bottom bar's width: one shows the base value and the other shows
        /// base plus equipment.
        /// </summary>
        private FilledHorizontalImgBar _filledHorizontalImgBarBoxer;

        private FilledHorizontalImgBar _filledHorizontalImgBarEquip;

        private Text _txtPropertyValue;



        public MainMenuPorpertyInfo(PropertyType type, GameObject root)
        {
            _propertyType = type;
            _rootGo = root;
            _rootTran = root.transform;
            Init();
        }

        /// <summary>
        /// The bottom bar's width is read once here and handed to both fill bars as a float, so
        /// each bar gets the width as measured at this moment.
        /// </summary>
        public void Init()
        {
            _txtName = _rootTran.Find("TxtName").GetComponent<Text>();
            _txtPropertyValue = _rootTran.Find("TxtValue").GetComponent<Text>();

            Image bottomBarImage = _rootTran.Find("BottomBar").GetComponent<Image>();
            float width = bottomBarImage.rectTransform.sizeDelta.x;

            Image boxerPropertyImage = _rootTran.Find("BoxerPropertyBar").GetComponent<Image>();
            _filledHorizontalImgBarBoxer = new FilledHorizontalImgBar(boxerPropertyImage, width);

            Image equipPropertyImage = _rootTran.Find("EquipPropertyBar").GetComponent<Image>();
            _filledHorizontalImgBarEquip = new FilledHorizontalImgBar(equipPropertyImage, width);

        }


        /// <summary>
        /// Writes the value text, sets both bars, then picks the name key from the type fixed in
        /// the constructor. A type outside the four cases leaves the name text unchanged.
        /// </summary>
        public void RefreshInfo(int propertyValue, int equipValue)
        {
            _txtPropertyValue.text = FormatValue(propertyValue, equipValue);

            SetImgbar(propertyValue, equipValue);

            switch (_propertyType)
            {
                case PropertyType.Vitality:
                    _txtName.text = LanguageManager.Instance.GetValue(1001002);
                    break;
                case PropertyType.Strength:
                    _txtName.text = LanguageManager.Instance.GetValue(1001001);
                    break;
                case PropertyType.Stamina:
                    _txtName.text = LanguageManager.Instance.GetValue(1001003);
                    break;
                case PropertyType.Speed:
                    _txtName.text = LanguageManager.Instance.GetValue(1001004);
                    break;
            }
        }


        /// <summary>
        /// The equipment fill is the sum of both fractions, so it spans the base part plus the
        /// bonus. Base 100 with bonus 15 gives fills of 0.2 and 0.23.
        /// </summary>
        private void SetImgbar(int propertyValue, int equipValue)
        {
            float propertyFillAmount = propertyValue / 500f;
            float equipFillAmount = equipValue / 500f;
            equipFillAmount = equipFillAmount + propertyFillAmount;

            _filledHorizontalImgBarBoxer.SetFillAmount(propertyFillAmount);
            _filledHorizontalImgBarEquip.SetFillAmount(equipFillAmount);
        }

        /// <summary>
        /// Colors the base value first. A bonus is appended through a format key only when it is
        /// positive, so a zero or negative bonus shows the base alone. The result is then wrapped
        /// together with GameConfig.MAX_PROPERTY_VALUE by a second format key.
        /// </summary>
        private string FormatValue(int propertyValue, int equipValue)
        {
            string propertyValueTxt = string.Empty;
            propertyValueTxt = UITools.SetTxtContentColor(COLOR_PROPERTY, propertyValue.ToString());

            if (equipValue > 0)
            {
                string str = LanguageManager.Instance.GetValueToFormat(1001031, equipValue.ToString());
                propertyValueTxt += UITools.SetTxtContentColor(COLOR_EQUIP, str);
            }

            propertyValueTxt = LanguageManager.Instance.GetValueToFormat(1001032, propertyValueTxt, GameConfig.MAX_PROPERTY_VALUE.ToString());

            return propertyValueTxt;
        }

    }

}
