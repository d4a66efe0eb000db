/*
 * Holds one rival club: its name text id and its logo and bottom-colour paths, columns 0-3.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 俱乐部配置
/// </summary>
[Serializable]
public class ClubContent : BaseContent {
    public int NameId;
    public string LogoIconPath; //队徽路径
    public string BottomColorPath; //底色路径

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        NameId = int.Parse( rowData[1] );
        LogoIconPath = rowData[2];
        BottomColorPath = rowData[3];
    }
}
