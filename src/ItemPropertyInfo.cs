/*
 * Fills a title text and a value text for one property. A value of zero puts the same localized
 * entry in both texts and returns early. Any other value is printed as the value, and the title is
 * looked up by property type.
 */
using UnityEngine;
using UnityEngine.UI;
public class ItemPropertyInfo
{

    private Text _txtTitle;
    private Text _txtValue;

    //构造函数
    public ItemPropertyInfo(Text txtTitle, Text txtValue)
    {
        _txtTitle = txtTitle;
        _txtValue = txtValue;
    }

    public void ShowTxt(PropertyType propertyType, int value)
    {
        if(value == 0)
        {
            _txtValue.text = LanguageManager.Instance.GetValue(1001017);
            _txtTitle.text = LanguageManager.Instance.GetValue(1001017);
            return;
        }
        
        _txtValue.text = value.ToString();
        switch (propertyType)
        {
            case PropertyType.Vitality:
                _txtTitle.text = LanguageManager.Instance.GetValue(1001018);
                break;
            case PropertyType.Strength:
                _txtTitle.text = LanguageManager.Instance.GetValue(1001019);
                break;
            case PropertyType.Stamina:
                _txtTitle.text = LanguageManager.Instance.GetValue(1001020);
                break;
            case PropertyType.Speed:
                _txtTitle.text = LanguageManager.Instance.GetValue(1001021);
                break;
            // For other property types the title keeps whatever text it already had, while the
            // value is still updated.
            default:
                break;
        }
    }
}
