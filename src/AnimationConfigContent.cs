/*
 * Names the animation groups a model plays: column 1 lists the IncludeId values of its
 * AnimationsDataConfig rows, joined by '|'.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 动作配置
/// </summary>
[Serializable]
public class AnimationConfigContent : BaseContent {
    public List<int> ListAnimationDataIncludeId = new List<int>();

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        ListAnimationDataIncludeId = ContentTools.FormatStringToIntList( rowData[1] );
    }
}
