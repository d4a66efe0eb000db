/*
 * Holds one row describing generated opponent clubs: a club count plus score and level bounds,
 * read from columns 0-5 in field order.
 */
using System;
using System.Collections.Generic;


[Serializable]
public class EnemyClubCreateContent : BaseContent{
    public int ClubNum; //机器人俱乐部数量
    public int MinScore;
    public int MaxScore;
    public int MinLv;
    public int MaxLv;

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        ClubNum = int.Parse( rowData[1] );
        MinScore = int.Parse( rowData[2] );
        MaxScore = int.Parse( rowData[3] );
        MinLv = int.Parse( rowData[4] );
        MaxLv = int.Parse( rowData[5] );
    }
}
