using UnityEngine;

/// <summary>
/// UI工具
/// </summary>
public class UITools
{
    /// <summary>
    /// 从Resources加载图片
    /// </summary>
    public static Sprite LoadSprite(string path)
    {
        return Resources.Load<Sprite>(path);
    }

    /// <summary>
    /// 给文本加上富文本颜色，color 如 "#DE542AFF"
    /// </summary>
    public static string SetTxtContentColor(string color, string content)
    {
        return "<color=" + color + ">" + content + "</color>";
    }
}
