/*
 * Maps an Id to an opponent name; column 1 is stored as raw, unparsed text.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 机器人名字
/// </summary>
[Serializable]
public class EnemyNameContent : BaseContent {
    public string Name;
    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        Name = rowData[1];
    }
}
