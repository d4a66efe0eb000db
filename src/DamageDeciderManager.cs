/*
 * Judges each fist contact once per punch (the attacker's fist triggers close at the first judgment),
 * by the defender's motion state: a dodging defender avoids it, a guarding one blocks it while its
 * stamina pays the guard (else the guard breaks), otherwise the punch lands for the attacker's
 * strength times the punch's coefficient and weight. The dodge zone only counts for a dodging
 * defender. Hits, blocks and dodges go into the round's ScoreData; HP at zero is a KO.
 */
using UnityEngine;
using System.Collections.Generic;

public class DamageDeciderManager : MonoBehaviour
{
    #region 单例
    /// <summary>
    /// Created lazily on a new GameObject at first access.
    /// </summary>
    private static DamageDeciderManager _instance = null;
    private static readonly object _lock = new object();

    public static DamageDeciderManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        GameObject go = new GameObject("DamageDeciderManager");
                        _instance = go.AddComponent<DamageDeciderManager>();
                    }
                }
            }
            return _instance;
        }
    }
    #endregion

    private const int FX_ID_HIT = 1001; //命中特效
    private const int FX_ID_GUARD = 1002; //格挡特效

    /// <summary>
    /// Keyed by BoxerCode: a second state with the same code replaces the first. GetBoxerState
    /// throws KeyNotFoundException for a code that was never registered.
    /// </summary>
    private Dictionary<int, BoxerState> _dicBoxerStates = new Dictionary<int, BoxerState>();

    public void AddBoxerState(BoxerState boxerState)
    {
        _dicBoxerStates[boxerState.BoxerCode] = boxerState;
    }

    public BoxerState GetBoxerState(int boxerCode)
    {
        return _dicBoxerStates[boxerCode];
    }

    /// <summary>
    /// Takes both boxers' codes, the tag of the zone touched and the contact point. It writes the
    /// round's ScoreData and can end the match through CompetitionManager.
    /// </summary>
    public void JudgeAttack(int attackerCode, int defenderCode, string zoneTag, Vector3 point)
    {
        // Contacts outside a running round are ignored, so nothing scores during intros, after a
        // time-out or after a KO.
        if (!CompetitionManager.Instance.IsStart)
            return;
        BoxerState attacker = GetBoxerState(attackerCode);
        BoxerState defender = GetBoxerState(defenderCode);
        BoxerAnimInFight attackerAnim = attacker.GetComponent<BoxerAnimInFight>();
        BoxerAnimInFight defenderAnim = defender.GetComponent<BoxerAnimInFight>();
        // A dodge-zone contact against a defender who is not dodging is ignored before the
        // triggers close, so the same punch can still reach another zone.
        if (zoneTag == HitTags.HitBox_Dodge && defenderAnim.CurMontionState != MontionState.Dodge)
            return;

        // The attacker's triggers are closed before any outcome is chosen, so this punch is judged
        // here once, whatever the result.
        attacker.BoxerHitBoxsCom.CloseAllHitTrigger();
        AttackType attackType = attackerAnim.CurAttackType;
        ScoreData attackerScore = ScoreCalculManager.Instance.GetRoundScoreData(attackerCode);
        ScoreData defenderScore = ScoreCalculManager.Instance.GetRoundScoreData(defenderCode);
        // A punch flagged as a dodge attack by the attacker's InputCommond scores the special
        // amount. A guard break below also raises the score to special.
        int getScore = attackerAnim.InputCommond.IsDodgeAttack ? GameConfig.SPECIAL_GET_SCORE : GameConfig.NORMAL_GET_SCORE;

        switch (defenderAnim.CurMontionState)
        {
            case MontionState.Dodge:
                PlayDodgeResponse(defenderAnim, attackType);
                // A dodge refunds the dodge cost times RECOVERY_DODGE_COEFFICENT, clamped at max
                // stamina. The defender scores, and the judgment ends with no damage.
                defender.CurStamina = Mathf.Clamp(defender.CurStamina + GameConfig.ENDURANCE_DODGE_COST * GameConfig.RECOVERY_DODGE_COEFFICENT, 0, defender.Stamina);
                defenderScore.DodgeSuccessCount++;
                defenderScore.Score += GameConfig.NORMAL_GET_SCORE;
                return;
            case MontionState.Guard:
            case MontionState.GuardResponse:
                // Guard and GuardResponse both pay a base cost plus a share of the defender's max
                // stamina. Deduct lowers CurStamina even when it falls short, so a failed guard
                // still drains stamina.
                if (defender.DeductStamina(MontionState.Guard))
                {
                    PlayGuardResponse(defenderAnim, attackType);
                    attackerAnim.BeGuardSucceBackIdle();
                    defenderScore.GuardSuccesCount++;
                    defenderScore.Score += GameConfig.NORMAL_GET_SCORE;
                    BattleSounds.Instance.PlaySound(BattleSounds.BattleSoundType.SFX_GuardSuccess);
                    FxControlManager.Instance.PlayFx(FX_ID_GUARD, point);
                    return;
                }
                //体力不足，破防
                attackerScore.DisruptingCount++;
                getScore = GameConfig.SPECIAL_GET_SCORE;
                break;
        }

        // Damage is strength times the punch-type coefficient times AttackWeight. Crosses keep the
        // default coefficient; for example, strength 50, coefficient 1.2 and weight 1 take 60 HP.
        float coefficent = GameConfig.DAMAGE_CROSS_CONEFFICENT;
        BattleSounds.BattleSoundType hitSound = BattleSounds.BattleSoundType.SFX_CrossHit;
        switch (attackType)
        {
            case AttackType.HookLeft:
            case AttackType.HookRight:
                coefficent = GameConfig.DAMAGE_HOOK_CONEFFICENT;
                hitSound = BattleSounds.BattleSoundType.SFX_HookHit;
                break;
            case AttackType.UpHookLeft:
            case AttackType.UpHookRight:
                coefficent = GameConfig.DAMAGE_UPHOOK_CONEFFICENT;
                hitSound = BattleSounds.BattleSoundType.SFX_HookHit;
                break;
        }
        // A weight below the full-stamina weight means BoxerState.DeductStamina found too little
        // stamina. Here it only changes the sound, since the smaller weight already shrinks the
        // damage.
        if (attacker.AttackWeight < GameConfig.ENOUGH_STAMINA_ATTACK_WEIGHT)
        {
            hitSound = BattleSounds.BattleSoundType.SFX_WeakHit;
        }
        // HP is clamped so it never drops below zero, which the KO check relies on.
        defender.CurHp = Mathf.Clamp(defender.CurHp - attacker.Strength * coefficent * attacker.AttackWeight, 0, defender.Hp);
        attackerScore.HitCount++;
        attackerScore.Score += getScore;
        BattleSounds.Instance.PlaySound(hitSound);
        FxControlManager.Instance.PlayFx(FX_ID_HIT, point);

        // At zero HP the KO path plays its own loser and winner animations, so the hit reaction is
        // skipped.
        if (defender.CurHp <= 0)
        {
            CompetitionManager.Instance.KnockOut(defender, attackType);
        }
        else
        {
            PlayHitResponse(defenderAnim, attackType);
        }
    }

    private void PlayDodgeResponse(BoxerAnimInFight anim, AttackType attackType)
    {
        // Crosses are dodged backward and hooks by squatting. Each uppercut is dodged toward the
        // side opposite its hand.
        switch (attackType)
        {
            case AttackType.CrossLeft:
            case AttackType.CrossRight:
                anim.PlayDodgeBehind();
                break;
            case AttackType.HookLeft:
            case AttackType.HookRight:
                anim.PlayDodgeSquats();
                break;
            case AttackType.UpHookLeft:
                anim.PlayDodgeRight();
                break;
            case AttackType.UpHookRight:
                anim.PlayDodgeLeft();
                break;
        }
    }

    private void PlayGuardResponse(BoxerAnimInFight anim, AttackType attackType)
    {
        // The guard side matches the hand of the hook or uppercut, and crosses are guarded at the
        // head.
        switch (attackType)
        {
            case AttackType.CrossLeft:
            case AttackType.CrossRight:
                anim.PlayGuardHead();
                break;
            case AttackType.HookLeft:
            case AttackType.UpHookLeft:
                anim.PlayGuardLeft();
                break;
            case AttackType.HookRight:
            case AttackType.UpHookRight:
                anim.PlayGuardRight();
                break;
        }
    }

    private void PlayHitResponse(BoxerAnimInFight anim, AttackType attackType)
    {
        // The hit reaction matches the punch the same way as the guard: front for crosses, and the
        // punching hand's side for hooks and uppercuts.
        switch (attackType)
        {
            case AttackType.CrossLeft:
            case AttackType.CrossRight:
                anim.PlayHitFront();
                break;
            case AttackType.HookLeft:
            case AttackType.UpHookLeft:
                anim.PlayHitLeft();
                break;
            case AttackType.HookRight:
            case AttackType.UpHookRight:
                anim.PlayHitRight();
                break;
        }
    }
}
