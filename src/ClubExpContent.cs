/*
 * Holds one club level and the exp it needs to reach the next, columns 0-2.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 俱乐部经验配置
/// </summary>
[Serializable]
public class ClubExpContent : BaseContent {
    public int Level; //俱乐部等级
    public int UpLvExp; //升级所需经验

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        Level = int.Parse( rowData[1] );
        UpLvExp = int.Parse( rowData[2] );
    }
}
