/*
 * Holds one glove entry: starting attributes, icon and skin paths, a club-point cost and an unlock
 * rule with its parameter. Columns 0-10 follow the field order, the same layout ShortContent uses.
 */
using System;
using System.Collections.Generic;
/// <summary>
/// 拳套信息
/// </summary>
[Serializable]
public class GloveContent : BaseContent {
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
        // The cast turns any integer into an UnlockCondition without checking that it names a
        // defined member, so an unexpected number is stored as is.
        UnlockCondition = (UnlockCondition)int.Parse( rowData[9] );
        UnlockParam = int.Parse( rowData[10] );
    }
}
