/*
 * Builds one text entry from a table row: column 0 is parsed as the integer key, and column index
 * becomes the text with literal \n sequences turned into newlines.
 */
using System.Collections.Generic;
using UnityEngine;

public class LanguageContent {
	public int Key;

    public string Value;

    public LanguageContent (List<string> rowData, int index) {
        FormatLanguageData(rowData, index);
	}

	public void FormatLanguageData (List<string> rowData, int index) {
        Key = int.Parse(rowData[0]);
		Value = rowData[index].Replace("\\n", "\n");
    }
}
