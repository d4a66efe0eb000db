/*
 * Maps an Id to a glove skin path taken unparsed from column 1.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 拳套皮肤配置
/// </summary>
[Serializable]
public class GlovesSkinContent : BaseContent {
    public string SkinPath; //皮肤路径
    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        SkinPath = rowData[1];
    }
}
