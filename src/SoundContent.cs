/*
 * Parses one table row into a sound definition, skipping column 1. Missing columns or non-numeric
 * fields throw.
 */
using System.Collections.Generic;
using UnityEngine;

public class SoundContent : BaseContent
{
    public string AudioPath;
    public SoundType SoundType;
    public bool IsPlayAwake;
    public bool IsLoop;
    public float Volume;

    public override void FormatTxtData(List<string> rowData)
    {
        Id = int.Parse(rowData[0]);
        AudioPath = rowData[2];
        SoundType = (SoundType)(int.Parse(rowData[3]));
        IsPlayAwake = ContentTools.FormatStringToBool(rowData[4]);
        IsLoop = ContentTools.FormatStringToBool(rowData[5]);
        // Invariant culture makes "0.8" parse the same in every locale.
        Volume = float.Parse(rowData[6], System.Globalization.CultureInfo.InvariantCulture);
    }
}
