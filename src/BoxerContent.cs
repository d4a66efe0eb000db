/*
 * Holds one boxer: English and Chinese names, the four starting attributes, icon and flag paths, a
 * money cost and an unlock rule with its parameter, read from columns 0-11 in field order.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 拳手配置
/// </summary>
[Serializable]
public class BoxerContent : BaseContent {
    public string Name; //英文名
    public string CnName; //中文名
    public int Vitality; //初始体质值
    public int Strength; //初始力量值
    public int Stamina; //初始耐力值
    public int Speed; //初始速度值
    public string IconPath; //头像路径
    public string FlagIconPath; //国旗路径
    public int Cost; //购买价格
    public UnlockCondition UnlockCondition; //解锁条件
    public int UnlockParam;

    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        Name = rowData[1];
        CnName = rowData[2];
        Vitality = int.Parse( rowData[3] );
        Strength = int.Parse( rowData[4] );
        Stamina = int.Parse( rowData[5] );
        Speed = int.Parse( rowData[6] );
        IconPath = rowData[7];
        FlagIconPath = rowData[8];
        Cost = int.Parse( rowData[9] );
        UnlockCondition = (UnlockCondition)int.Parse( rowData[10] );
        UnlockParam = int.Parse( rowData[11] );
    }
}

// Named by ContentManager's using; the boxer classes its callers reach are global.
namespace Actors.Boxer { }
