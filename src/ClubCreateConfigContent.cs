/*
 * Holds one choice offered when a club is founded: a flag, a colour or a starter boxer, by
 * MemberType. Columns 0-4: Id, MemberType, FlagPath, ColorPath, BoxerId; a row fills the cell its
 * type uses and leaves the others empty (BoxerId 0).
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 俱乐部创建配置
/// </summary>
[Serializable]
public class ClubCreateConfigContent : BaseContent {
    public ClubCreateConfigMemberType MemberType;
    public string FlagPath; //旗子路径
    public string ColorPath; //颜色路径
    public int BoxerId; //可招募拳手

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        MemberType = (ClubCreateConfigMemberType)int.Parse( rowData[1] );
        FlagPath = rowData[2];
        ColorPath = rowData[3];
        BoxerId = int.Parse( rowData[4] );
    }
}
