/*
 * Serves the game's texts in the current language. The language table (Resources/Data/Language:
 * key, English, Chinese) is read through LanguageContent, taking the column of the current
 * language. The choice is saved in PlayerPrefs, so it holds for the next run; English until set.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;
using StarSharp;

/// <summary>
/// 多语言管理类
/// </summary>
public class LanguageManager
{
    /// <summary>
    /// A Resources path with no file extension, loaded as a TextAsset.
    /// </summary>
    private const string PATH_LANGUAGE = "Data/Language";
    //PlayerPrefs中保存当前语言的key
    private const string PREFS_LANGUAGE_TYPE = "LanguageType";

    private static LanguageManager _instance = null;
    private static readonly object _lock = new object();

    private LanguageType _curLanguageType;
    private Dictionary<int, LanguageContent> _dicLanguageContents = new Dictionary<int, LanguageContent>();

    public static LanguageManager Instance
    {
        get
        {
            // Checked once without the lock and again inside it, so only one instance is built.
            // Init runs inside the lock, so the first caller gets a loaded table.
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new LanguageManager();
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }

    public LanguageType CurLanguageType
    {
        get { return _curLanguageType; }
    }

    private void Init()
    {
        // Falls back to English when no choice has been saved. The stored int is cast without
        // checking.
        _curLanguageType = (LanguageType)PlayerPrefs.GetInt(PREFS_LANGUAGE_TYPE, (int)LanguageType.English);
        LoadLanguage();
    }

    /// <summary>
    /// 切换语言并保存，重新读取语言表
    /// </summary>
    public void ChangeLanguageType(LanguageType languageType)
    {
        // The choice is saved before the table is reloaded, and the dictionary is then replaced,
        // so earlier GetValue results are not updated.
        _curLanguageType = languageType;
        PlayerPrefs.SetInt(PREFS_LANGUAGE_TYPE, (int)languageType);
        PlayerPrefs.Save();
        LoadLanguage();
    }

    public string GetValue(int key)
    {
        // A missing key throws instead of returning a placeholder, so a text that is not in the
        // table shows up at once.
        if (_dicLanguageContents.ContainsKey(key))
        {
            return _dicLanguageContents[key].Value;
        }
        else
        {
            throw new Exception("语言表不存在key:" + key + "的文本！");
        }
    }

    /// <summary>
    /// 取文本并以参数填入{0}、{1}……
    /// </summary>
    public string GetValueToFormat(int key, params object[] args)
    {
        // For example, if the text is "Round {0}" and args is 3, the result is "Round 3".
        return string.Format(GetValue(key), args);
    }

    private void LoadLanguage()
    {
        byte[] bytes = Resources.Load<TextAsset>(PATH_LANGUAGE).bytes;
        DataTable csvRaw = CsvFileReader.ReadAll(new MemoryStream(bytes), Encoding.UTF8, 1);
        Dictionary<int, LanguageContent> dic = new Dictionary<int, LanguageContent>();
        for (int i = 0; i < csvRaw.rows.Count; i++)
        {
            // The enum's int value is passed as the column to read.
            LanguageContent content = new LanguageContent(csvRaw.rows[i], (int)_curLanguageType);
            // Dictionary.Add throws on a duplicate key, so every key must appear only once in the
            // table.
            dic.Add(content.Key, content);
        }
        // The new dictionary is assigned only after all rows load, so a load that throws leaves
        // the old texts in place.
        _dicLanguageContents = dic;
    }
}
