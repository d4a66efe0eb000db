/*
 * Holds one animation clip: the group (IncludeId) it belongs to, the AnimationType it plays, the
 * clip name inside the Resources folder AnimationPath, its wrap mode, starting speed and whether it
 * plays first. Columns 0-7 in field order.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 动作数据配置
/// </summary>
[Serializable]
public class AnimationDataConfigContent : BaseContent {
    public int IncludeId; //所属动作组
    public AnimationType AnimationType;
    public string ClipName;
    public string AnimationPath; //动画资源文件夹
    public WrapMode WrapMode;
    public float OriginalSpeed;
    public bool IsAutoPlay;

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        IncludeId = int.Parse( rowData[1] );
        AnimationType = (AnimationType)int.Parse( rowData[2] );
        ClipName = rowData[3];
        AnimationPath = rowData[4];
        WrapMode = (WrapMode)int.Parse( rowData[5] );
        OriginalSpeed = float.Parse( rowData[6], System.Globalization.CultureInfo.InvariantCulture );
        IsAutoPlay = ContentTools.FormatStringToBool( rowData[7] );
    }
}
