/*
 * Holds one shorts entry with exactly the GloveContent layout: name id, four starting attributes,
 * icon and skin paths, club-point cost and an unlock rule with its parameter, read from columns
 * 0-10.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 护裆配置表
/// </summary>
[Serializable]
public class ShortContent : BaseContent {
    public int NameId;
    public int Vitality; //初始体质值
    public int Strength; //初始力量值
    public int Stamina; //初始耐力值
    public int Speed; //初始速度值
    public string IconPath; //图标路径
    public string SkinPath; //皮肤路径
    public int Cost; //消耗的俱乐部点数
    public UnlockCondition UnlockCondition; //解锁条件
    public int UnlockParam;

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        NameId = int.Parse( rowData[1] );
        Vitality = int.Parse( rowData[2] );
        Strength = int.Parse( rowData[3] );
        Stamina = int.Parse( rowData[4] );
        Speed = int.Parse( rowData[5] );
        IconPath = rowData[6];
        SkinPath = rowData[7];
        Cost = int.Parse( rowData[8] );
        // UnlockCondition is cast from the raw integer, so values outside the enum are stored
        // without complaint.
        UnlockCondition = (UnlockCondition)int.Parse( rowData[9] );
        UnlockParam = int.Parse( rowData[10] );
    }
}
