/*
 * Drives one row of a boxer property panel: a fill bar, a value text and a title under a given
 * root. The PropertyType fixed at construction decides which BoxerContent field RefreshInfo reads.
 * SetInfo turns that value into a bar ratio and a localized "value of max" string.
 */
using UnityEngine;
using UnityEngine.UI;
using Message.Msg105;

/// <summary>
/// 拳手四个属性的结构描述 ╮(╯╰)╭
/// </summary>
public class UiboxerPropertyInfo
{
    /// <summary>
    /// Colour string that UITools.SetTxtContentColor applies to the value number.
    /// </summary>
    private const string COLOR_PROPERTY = "#DE542AFF";

    private PropertyType _propertyType;

    /// <summary>
    /// 拳手属性名字 ╮(╯╰)╭
    /// </summary>
    private Text _txtPropertyName;

    /// <summary>
    /// 拳手属性条 ╮(╯╰)╭
    /// </summary>
    private Image _imgValueBar;

    /// <summary>
    /// 拳手属性值 ╮(╯╰)╭
    /// </summary>
    private Text txtPropertyValue;

    /// <summary>
    /// The root must contain children named Img_ValueBar, Txt_Value and Txt_Title; the type cannot
    /// be changed after construction.
    /// </summary>
    public UiboxerPropertyInfo(Transform root, PropertyType propertyType)
    {
        //组件绑定
        _propertyType = propertyType;
        _imgValueBar = root.Find("Img_ValueBar").GetComponent<Image>();
        txtPropertyValue = root.Find("Txt_Value").GetComponent<Text>();
        _txtPropertyName = root.Find("Txt_Title").GetComponent<Text>();
    }

    /// <summary>
    /// 刷新拳手四个属性值 ╮(╯╰)╭
    /// </summary>
    /// <param name="boxerContent">Boxer content.</param>
    public void RefreshInfo(BoxerContent boxerContent)
    {
        // A PropertyType outside these four cases leaves the row unchanged.
        switch (_propertyType)
        {
            case PropertyType.Vitality:
                _txtPropertyName.text = LanguageManager.Instance.GetValue(1001002);//耐力
                SetInfo(boxerContent.Vitality);
                break;
            case PropertyType.Strength:
                _txtPropertyName.text =  LanguageManager.Instance.GetValue(1001001);//力量
                SetInfo(boxerContent.Strength);
                break;
            case PropertyType.Stamina:
                _txtPropertyName.text = LanguageManager.Instance.GetValue(1001003);//体力
                SetInfo(boxerContent.Stamina);
                break;
            case PropertyType.Speed:
                _txtPropertyName.text = LanguageManager.Instance.GetValue(1001004);//速度
                SetInfo(boxerContent.Speed);
                break;
        }
    }

    private void SetInfo(float propertyValue)
    {
        // propertyValue is a float, so this is float division: 45 with a maximum of 100 gives a
        // fill of 0.45.
        _imgValueBar.fillAmount = propertyValue / GameConfig.MAX_PROPERTY_VALUE;
        string valueStr = UITools.SetTxtContentColor(COLOR_PROPERTY, propertyValue.ToString()); //设定输入字体颜色
		// Localized template 3001005 receives two arguments, the coloured value and the maximum.
		txtPropertyValue.text = LanguageManager.Instance.GetValueToFormat(3001005, new string[]{valueStr, GameConfig.MAX_PROPERTY_VALUE.ToString()});
    }
}
