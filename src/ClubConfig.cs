/*
 * Holds constants for club scoring: the base win score, deduction coefficients, score bands, win
 * rates, and the starting level, experience and score.
 */
using UnityEngine;

public class ClubConfig  {

	//胜利基础加分 扣分系数
	 public const int BASE_WIN_SCORE =8;
	 /// <summary>
	 /// Deduction coefficients rise in steps of 0.5, from 0 up to 2.
	 /// </summary>
	 public const float DEDUCT_SCORE_COFF_0 = 0;
	 public const float DEDUCT_SCORE_COFF_0_1 = 0.5f;
	 public const float DEDUCT_SCORE_COFF_1_2 = 1.0f;
	 public const float DEDUCT_SCORE_COFF_2_3 = 1.5f;
	 public const float DEDUCT_SCORE_COFF_3 = 2;


     //拳击俱乐部分数差段
	 public const int CLUB_DAN_0_SCORE = 500;
	 public const int CLUB_DAN_1_SCORE = 1000;
	 public const int CLUB_DAN_2_SCORE = 1800;
	 public const int CLUB_DAN_3_SCORE = 2200;

	 //拳击俱乐部登陆基础胜利概率 及概率调整幅度

	 public const int BASE_WIN_RATE = 40;
	 public const int CHANGEEABLE_WIN_RATE = 20;
	 public const int DIFFER_SCORE_CHANGE_WIN_RATE = 100;

     //拳击俱乐部
	 public const int INITIAL_CLUB_LV=1;
	 public const int INITIAL_CLUB_EXP=0;
	 public const int INITIAL_CLUB_SCORE= 600;

	 public const int WIN_TRANSLATE_EXP_COFF = 5;
	 public const int LOSE_TRANSLATE_EXP_COFF = 10;
	 public const int BASE_CLUB_ADD_EXP = 8;


	

	
}
