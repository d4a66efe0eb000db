/*
 * Holds one reward: what kind of thing (AwardType) with which id, whether it is given or unlocked
 * (AwardWay), how many, and the frame colour of its tile. Columns 0-5 in field order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 奖励列表
/// </summary>
[Serializable]
public class AwardListContent : BaseContent {
    public AwardType AwardType;
    public int ItemId;
    public AwardWay AwardWay;
    public int Count;
    public Color FrameColor; //图标框颜色

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        AwardType = (AwardType)int.Parse( rowData[1] );
        ItemId = int.Parse( rowData[2] );
        AwardWay = (AwardWay)int.Parse( rowData[3] );
        Count = int.Parse( rowData[4] );
        FrameColor = ContentTools.FormatStringToColor( rowData[5] );
    }
}
