/*
 * One boxer's fight values: its code, HP and stamina from its vitality and stamina, the punch power
 * from its strength and the wind-up speed from its speed. Punches and dodges spend stamina; a punch
 * thrown without enough stamina is weak (slower, a fifth of the damage). Stamina recovers after a
 * short wait, a longer one once it ran empty.
 */
using UnityEngine;

public class BoxerState : MonoBehaviour, IBoxerCode
{
    private const int DEFAULT_CODE = 0;

    private int _boxerCode = DEFAULT_CODE;
    public int BoxerCode { get { return _boxerCode; } }

    private BoxerHitBoxs _boxerHitBoxsCom;
    public BoxerHitBoxs BoxerHitBoxsCom { get { return _boxerHitBoxsCom; } }

    public float Hp;
    public float CurHp;
    public float Stamina;
    public float CurStamina;
    public int Strength;

    public PunchSpeedType PunchSpeedType;
    public float PunchReadySpeed;
    /// <summary>
    /// 当前这一拳的伤害权重
    /// </summary>
    public float AttackWeight = GameConfig.ENOUGH_STAMINA_ATTACK_WEIGHT;

    //体力恢复前的等待时间
    private float _recoveryStaminaWaitTime;

    public void Init(int boxerCode, int vitality, int strength, int stamina, int speed)
    {
        _boxerCode = boxerCode;
        Hp = CurHp = vitality;
        Stamina = CurStamina = stamina;
        Strength = strength;
        PunchSpeedType = PunchSpeedType.Normal;
        PunchReadySpeed = GameConfig.NORMAL_PUNCH_READY_SPEED + GameConfig.ADDITION_PUNCH_READY_SPEED * speed / GameConfig.MAX_PROPERTY_VALUE;
        _boxerHitBoxsCom = transform.GetComponent<BoxerHitBoxs>();
        DamageDeciderManager.Instance.AddBoxerState(this);
    }

    public bool BoxerCodeIsDefault()
    {
        return _boxerCode == DEFAULT_CODE;
    }

    /// <summary>
    /// 出拳消耗体力，返回体力是否足够
    /// </summary>
    public bool DeductStamina(AttackType attackType)
    {
        float cost = GameConfig.ENDURANCE_CROSS_COST;
        switch (attackType)
        {
            case AttackType.HookLeft:
            case AttackType.HookRight:
                cost = GameConfig.ENDURANCE_HOOK_COST;
                break;
            case AttackType.UpHookLeft:
            case AttackType.UpHookRight:
                cost = GameConfig.ENDURANCE_UPHOOK_COST;
                break;
        }
        bool isEnough = Deduct(cost);
        PunchSpeedType = isEnough ? PunchSpeedType.Normal : PunchSpeedType.Weak;
        AttackWeight = isEnough ? GameConfig.ENOUGH_STAMINA_ATTACK_WEIGHT : GameConfig.NO_STAMINA_ATTACK_WEIGHT;
        return isEnough;
    }

    /// <summary>
    /// 闪避或挡住一拳消耗体力，返回体力是否足够
    /// </summary>
    public bool DeductStamina(MontionState montionState)
    {
        if (montionState == MontionState.Dodge)
        {
            return Deduct(GameConfig.ENDURANCE_DODGE_COST);
        }
        return Deduct(GameConfig.ENDURANCE_GUARD_COST + Stamina * GameConfig.ENDURANCE_GUARD_RESPONSE_COST_COFF);
    }

    private bool Deduct(float cost)
    {
        bool isEnough = CurStamina >= cost;
        CurStamina = Mathf.Clamp(CurStamina - cost, 0, Stamina);
        _recoveryStaminaWaitTime = CurStamina > 0 ? GameConfig.RECOVRY_STAMINA_NORMAL_WAIT_TIME : GameConfig.RECOVRY_STAMINA_EMPTY_WAIT_TIME;
        return isEnough;
    }

    void Update()
    {
        if (_recoveryStaminaWaitTime > 0)
        {
            _recoveryStaminaWaitTime -= Time.deltaTime;
            return;
        }
        CurStamina = Mathf.Clamp(CurStamina + Stamina / GameConfig.RECOVRY_STAMINA_TIME * Time.deltaTime, 0, Stamina);
    }
}
