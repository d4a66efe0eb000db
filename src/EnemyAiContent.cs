/*
 * Holds one row of the opponent AI table: an Id, a rank range, integer weights for acting on its
 * own, for reacting to the player, and for choosing among cross, hook and up-hook punches, plus a
 * reaction probability whose column note gives it as 0-100.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// AI表
/// </summary>
[Serializable]
public class EnemyAiContent : BaseContent {
   public int RankRangeMin; //段位
   public int RankRangeMax;
   public int ActiveAttackWeight; //主动攻击权重
   public int ActiveGuardWeight; //主动防守权重
   public int ActiveDodgeWeight; //主动闪躲权重
   public int ActiveInActiveWeight; //主动静止权重
   public int ResponsePlayerProbability; //响应玩家的概率0-100
   public int ResponseAttackWeight; //响应玩家攻击权重
   public int ResponseGuardWeight; //响应玩家防守权重
   public int ResponseDodgeWeight; //响应玩家闪躲权重
   public int ResponseInActiveWeight; //响应玩家静止权重
   public int CrossAttackWeight; //交叉拳权重
   public int HookAttackWeight; //勾拳权重
   public int UpHookWeightWeight; //升龙权重

    /// <summary>
    /// Columns are read strictly by position 0-14. A row with fewer cells throws
    /// ArgumentOutOfRangeException and extra cells are ignored, so a reordered CSV misassigns
    /// weights without any error.
    /// </summary>
    public override void FormatTxtData( List<string> rowData ) {
        Id = int.Parse( rowData[0] );
        RankRangeMin = int.Parse( rowData[1] );
        RankRangeMax = int.Parse( rowData[2] );
        ActiveAttackWeight = int.Parse( rowData[3] );
        ActiveGuardWeight = int.Parse( rowData[4] );
        ActiveDodgeWeight = int.Parse( rowData[5] );
        ActiveInActiveWeight = int.Parse( rowData[6] );
        ResponsePlayerProbability = int.Parse( rowData[7] );
        ResponseAttackWeight = int.Parse( rowData[8] );
        ResponseGuardWeight = int.Parse( rowData[9] );
        ResponseDodgeWeight = int.Parse( rowData[10] );
        ResponseInActiveWeight = int.Parse( rowData[11] );
        CrossAttackWeight = int.Parse( rowData[12] );
        HookAttackWeight = int.Parse( rowData[13] );
        UpHookWeightWeight = int.Parse( rowData[14] );
    }
}
