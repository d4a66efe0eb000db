/*
 * Holds shared tuning values as constants, plus two mutable statics: FirstLogin and the VIP boxer
 * id array.
 */
using UnityEngine;

public class GameConfig {

    public static bool FirstLogin=true;

    /// <summary>
    /// Because this is a compile-time constant, changing the package mode requires a rebuild.
    /// </summary>
    public const PackageMode CurPackageMode = PackageMode.Overseas;

	public enum PackageMode {
		Inland ,
		Overseas ,
	}

    /// <summary>
    /// This is a static array, not a constant, so its contents can be changed at run time.
    /// </summary>
    public static int[] VIP_BOXER_ACTIVATE_ID = { 1001, 1002, 1003, 1004,1005 };

    public const float EscapeInterval = 5f;
    public const int MAX_PROPERTY_VALUE = 500;
    /// <summary>
    /// Stamina costs per action: a hook costs 40, twice a cross at 20, and an uppercut sits between
    /// them at 30.
    /// </summary>
    public const int ENDURANCE_CROSS_COST = 20;
    public const int ENDURANCE_HOOK_COST =40;
    public const int ENDURANCE_UPHOOK_COST = 30;
    public const int ENDURANCE_GUARD_COST = 10;
    public const float ENDURANCE_GUARD_RESPONSE_COST_COFF=0.04f;
    public const int ENDURANCE_DODGE_COST = 10;

    public const float RECOVERY_HP_COEFFICENT = 0.2f;
    public const float RECOVERY_DODGE_COEFFICENT = 0.5f;

    public const float RECOVRY_STAMINA_NORMAL_WAIT_TIME = 1f;
    public const float RECOVRY_STAMINA_EMPTY_WAIT_TIME = 3f;
    public const float RECOVRY_STAMINA_TIME = 2f;



    /// <summary>
    /// Damage coefficients grow with the punch type, 0.05, 0.10 and 0.15, so an uppercut is three
    /// times a cross.
    /// </summary>
    public const float DAMAGE_CROSS_CONEFFICENT = 0.05f;
    public const float DAMAGE_HOOK_CONEFFICENT = 0.1f;
    public const float DAMAGE_UPHOOK_CONEFFICENT = 0.15f;


    /// <summary>
    /// The attack weight drops from the full 1 to 0.2 when stamina runs out.
    /// </summary>
    public const float NO_STAMINA_ATTACK_WEIGHT = 0.2f;
    public const float ENOUGH_STAMINA_ATTACK_WEIGHT = 1f;

    public const float NORMAL_PUNCH_READY_SPEED = 0.5f;
    public const float NORMAL_PUNCH_SPEED = 1f;

    public const float ADDITION_PUNCH_READY_SPEED = 0.5f;

    public const float WEAK_PUNCH_READY_SPEED  = 0.5f;
    public const float WEAK_PUNCH_SPEED = 0.7f;

    public const int NORMAL_GET_SCORE = 1;
    public const int SPECIAL_GET_SCORE = 2;

    /// <summary>
    /// The default boxer, shorts and glove all use id 1001.
    /// </summary>
    public const int DEFAULT_BOXER =1001;
    public const int DEFAULT_SHORT =1001;
    public const int DEFAULT_GLOVE =1001;

    public const int DEFAULT_MONEY = 300;

    public const int DEFAULT_ENERGY=10;

    /// <summary>
    /// ENERY_UPPER_LIMIT, MAX_ENERGY and DEFAULT_ENERGY all equal 10.
    /// </summary>
    public const int ENERY_UPPER_LIMIT = 10;
    public const int COMPETITION_MONEY_COFF = 3;

    public const int GUIDE_ENEMY_AI_ID = 1000;
    public const int GUIDE_ENEMY_PROPERTY_ID =1000;
    public const int GUIDE_COMPETITION_COST_MONEY = 100;   

    /// <summary>
    /// The VIP value of 300 is half the normal 600.
    /// </summary>
    public const int RECOVERY_ENERGY_TIME = 600;
    public const int VIP_RECOVERY_ENERGY_TIME = 300;

    public const int MAX_ENERGY = 10;
	public const int DEFEAT_SHOW_VIP_CHECEK_NUM = 2;
	public const int VIP_MONEY_ADDITION_COFF = 2;
	
	public const int DAY_AWARD_MONEY = 300;
	public const int MAX_REWARD_DOUBLE_TIME_PER_DAY = 3;
	
	public const int INLAND_VIDEO_AD_AWARD_MONEY = 200;
	public const int INLAND_VIDEO_AD_AWARD_ENERGY = 3;

	public const int OVERSEAS_VIDEO_AWARD_MONEY = 200;
	public const int OVERSEAS_VIDEO_AWARD_ENERGY = 3;

	//国内支付成功对应的激活ID
	public const int LORROFEN_PAY_ACTIVE_VIP_ID = 1001;

	//海外支付成功对应的激活ID

	public const int ALNENOR_PAY_ACTIVE_VIP_ID = 1001;

	/// <summary>
	/// The payment and package activation ids reuse 1001; only the no-ads id differs, at 1006.
	/// </summary>
	public const int ALNENOR_SUPER_PACKAGE_ACTIVE_ID= 1001;

	public const int ALNENOR_NOADV_ACTIVE_ID = 1006;


	public const int FIRST_SHOW_EVALUTION_COFF= 5;
	public const int CONSECUTIVE_VICTORY_SHOW_EVALUTION_COFF = 3;
	public const int EVALUTION_AWARD_MONEY =1000;




}
