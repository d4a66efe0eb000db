/*
 * Holds one daily rank reward tier. Cells are read as Id, RankScore, award list, color, icon,
 * which differs from the field order; ContentTools converts the list and color cells.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 每日排名奖励表
/// </summary>
[Serializable]
public class RankScoreAwardContent : BaseContent {
   /// <summary>
   /// 排名指标
   /// </summary>
   public int RankScore;
   /// <summary>
   /// 达到段位之后的特效颜色
   /// </summary>
   public Color EffectColor;
   /// <summary>
   /// 图标路径
   /// </summary>
   public string IconPath;
   /// <summary>
   /// 奖励列表
   /// </summary>
   public List< int> ListAwardId=new List<int>();
    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        RankScore = int.Parse( rowData[1] );
        // Replaces the empty list from the field initializer with the one built from column 2.
        ListAwardId =ContentTools.FormatStringToIntList( rowData[2] );
        EffectColor=ContentTools.FormatStringToColor( rowData[3] );
        IconPath = rowData[4];
    }
}
