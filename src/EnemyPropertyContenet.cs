/*
 * Holds one row of the opponent attribute table: a rank range and min/max bounds for vitality,
 * strength, stamina and speed, read from columns 0-10 in declaration order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 机器人属性表
/// </summary>
[Serializable]
public class EnemyPropertyContenet : BaseContent {
    public int RankRangeMin; //排名不能低于
    public int RankRangeMax; //排名不能高于
    public int VitRangeMin; //体质最小值
    public int VitRangeMax; //体质最大值
    public int StrRanageMin;//力量最小值
    public int StrRangeMax; //力量最大值
    public int StaRangeMin; //耐力最小值
    public int StaRangeMax; //耐力最大值
    public int SpeRangeMin; //速度最小值
    public int SpeRangeMax; //速度最大值

    /// <summary>
    /// Nothing here checks that each Min is at most its Max; values are stored exactly as parsed,
    /// and StrRanageMin is spelled that way in the field callers use.
    /// </summary>
    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        RankRangeMin = int.Parse( rowData[1] );
        RankRangeMax = int.Parse( rowData[2] );
        VitRangeMin = int.Parse( rowData[3] );
        VitRangeMax = int.Parse( rowData[4] );
        StrRanageMin = int.Parse( rowData[5] );
        StrRangeMax = int.Parse( rowData[6] );
        StaRangeMin = int.Parse( rowData[7] );
        StaRangeMax = int.Parse( rowData[8] );
        SpeRangeMin = int.Parse( rowData[9] );
        SpeRangeMax = int.Parse( rowData[10] );
    }
}
