/*
 * Holds the entry cost of a competition from a club level on: money and energy, columns 0-3.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 比赛入场券消耗
/// </summary>
[Serializable]
public class CompetitionCostContent : BaseContent {
    public int ClubLv; //起始俱乐部等级
    public int CostMoney;
    public int CostEnergy;

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        ClubLv = int.Parse( rowData[1] );
        CostMoney = int.Parse( rowData[2] );
        CostEnergy = int.Parse( rowData[3] );
    }
}
