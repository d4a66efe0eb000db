/*
 * Drives an opponent boxer by pushing commands into the InputCommond on its own GameObject, and
 * those commands come from two sources. Update counts down a think timer, and each time it runs
 * out it makes a weighted random choice among attack, guard, dodge or nothing, then draws a new
 * delay of 0.5 to 1.5 seconds. Init also subscribes to the player's InputCommond, so each command
 * reported there can, with ResponsePlayerProbability percent chance, start a weighted reaction and
 * restart the timer. Nothing acts before Init runs, and the Init*Weight methods rewrite the active
 * and attack weights in place into running totals that serve as thresholds.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

public class EnemyAIControl : MonoBehaviour {
	public OnPlayerDisposeCommond WhenPlayerDisposeCommondCallBack;

	public const float THINK_TIME_MIN = 0.5f;
	public const float THINK_TIME_MAX = 1.5f;


	public delegate void CoroutineCallBack();
	public delegate void OnPlayerDisposeCommond();
	public int ActiveModeTotleWeight;
	/// <summary>
	/// These hold running-total thresholds for the response rolls and are rebuilt on each response,
	/// so the Response* fields keep their raw values.
	/// </summary>
	private int _tempResponseAttackWeight;
	private int _tempResponseGuardWeight;
	private int _tempResponseDodgeWeight;
	private int _tempResponseInActiveWeight;

	public int AttackTotalWeight;

	//主动攻击在怎么办，防御 回避 攻击 这几个权重比例：
	public int ActiveAttackWeight = 70;
	public int ActiveGuardWeight = 30;
	public int ActiveDodgeWeight = 20;
	public int ActiveInActiveWeight = 50;

	/// <summary>
	/// These stay raw, because ResponseAttackLogic and ResponseGuardLogic build their thresholds in
	/// the temp fields.
	/// </summary>
	public int ResponseAttackWeight = 30;
	public int ResponseGuardWeight = 50;
	public int ResponseDodgeWeight = 50;
	public int ResponseInActiveWeight = 20;

	[Range(0,100)]
	public int ResponsePlayerProbability = 40;

	/// <summary>
	/// InitAttackWeight also turns these into running totals, so the defaults 45/40/15 become
	/// 45/85/100.
	/// </summary>
	public int CrossAttackWeight = 45;
	public int HookAttackWeight = 40;
	public int UpHookWeightWeight = 15;


	private InputCommond _inputCommond;
	public InputCommond PlayerInputCommond;



	public float CurThinkTime;
    bool _isInit;

    /// <summary>
    /// Needs an InputCommond on this same GameObject for the AI's own commands; subscribes to the
    /// player's event and converts the active and attack weights to running totals once.
    /// </summary>
    public void Init(InputCommond playerInputCommond)
    { PlayerInputCommond = playerInputCommond;
        _inputCommond = transform.GetComponent<InputCommond>();


        PlayerInputCommond.OnDisposeCommondEvent += DoForPlayerDisposeCommond;
        InitActiveModeWeight();
        InitAttackWeight();
        _isInit = true;
    }

    /// <summary>
    /// The countdown only runs after Init. If CurThinkTime is still 0, the first action comes on
    /// the first frame.
    /// </summary>
    void Update() {
        if (!_isInit)
        { return;
        }
        CurThinkTime -= Time.deltaTime;
        if (CurThinkTime < 0)
        {
            ActiveSendCommondLogic();
            CurThinkTime = RandomNewThinkTime();
        }

	}





    /// <summary>
    /// Overwrites every weight with raw values from content before rebuilding the running totals,
    /// so the totals are built from fresh values rather than from sums made earlier.
    /// </summary>
    public void SetAiDifficultyConfig(EnemyAiContent content)
    {
        ActiveAttackWeight = content.ActiveAttackWeight;
        ActiveDodgeWeight = content.ActiveDodgeWeight;
        ActiveGuardWeight = content.ActiveGuardWeight;
        ActiveInActiveWeight = content.ActiveInActiveWeight;

        ResponsePlayerProbability = content.ResponsePlayerProbability;
        ResponseAttackWeight = content.ResponseAttackWeight;
        ResponseDodgeWeight = content.ResponseDodgeWeight;
        ResponseGuardWeight = content.ResponseGuardWeight;
        ResponseInActiveWeight = content.ResponseInActiveWeight;

        CrossAttackWeight = content.CrossAttackWeight;
        HookAttackWeight = content.HookAttackWeight;
        UpHookWeightWeight = content.UpHookWeightWeight;

        InitActiveModeWeight();
        InitAttackWeight();
    }


	/// <summary>
	/// 策略内容：
	/// 主动攻击型：进攻 70 防守30 进攻内部攻击比值 交叉拳45 左右勾拳40 出拳15
	/// </summary>
	void ActiveSendCommondLogic(){

		// With the default totals the roll is 0 to 169: 0 to 69 attacks, 70 to 99 guards, 100 to
		// 119 dodges, and 120 to 169 does nothing. If every weight is 0, Range returns 0 and no
		// branch matches.
		int randomInt = UnityEngine.Random.Range (0, ActiveModeTotleWeight);
		if (randomInt >= 0 && randomInt < ActiveAttackWeight) {
			AIRandomAttack();
		} else if(randomInt >= ActiveAttackWeight &&  randomInt < ActiveGuardWeight) {
			AIOpenGuard();
			// Opens the guard now and schedules it to close after a random 2 to 5 seconds.
			AICloseGuard(2,5);
		} else if (randomInt >= ActiveGuardWeight && randomInt < ActiveDodgeWeight) {
		    AIDodge();
		} else {
			return;
		}
    }




    //初始化主动攻击模式的权重值
    void InitActiveModeWeight()
    {
		// The total must be summed before the in-place running sums below, which depend on their
		// order: Guard adds the raw Attack, Dodge adds the new Guard, and InActive adds the new
		// Dodge.
		ActiveModeTotleWeight = ActiveAttackWeight + ActiveGuardWeight + ActiveDodgeWeight + ActiveInActiveWeight;
		ActiveGuardWeight +=ActiveAttackWeight;
		ActiveDodgeWeight +=ActiveGuardWeight;
		ActiveInActiveWeight +=ActiveDodgeWeight;
	}


	//监听玩家的操作指令
	void DoForPlayerDisposeCommond(CommondType commondType){
	   if (!NeedResponse()) {//不需要做出反应，以一定的概率无视玩家的操作
			return;
		}

		switch (commondType) {
			case CommondType.CrossLeft:
			case CommondType.CrossRight:
			case CommondType.HookLeft:
			case CommondType.HookRight:
			case CommondType.UpHookLeft:
			case CommondType.UpHookRight:
				ResponseAttackLogic();
				// RandomNewThinkTime assigns CurThinkTime itself, so reacting to the player pushes
				// the next timed action back by a fresh 0.5 to 1.5 seconds.
				RandomNewThinkTime ();
				break;
			// A player dodge draws no move from the AI and only restarts its timer.
			case CommondType.Dodge:
			    RandomNewThinkTime ();
			break;
			case CommondType.GuardClose:
				ResponseGuardLogic();
				RandomNewThinkTime ();
				break;
			case CommondType.GuardOpen:
			    ResponseGuardLogic();
				RandomNewThinkTime ();
				break;
			default:
				break;
		}
	}

	bool NeedResponse(){
		// Integer Range excludes 100, so the roll is 0 to 99: a probability of 40 responds 40
		// times in 100, 0 never responds and 100 always does.
		if(UnityEngine.Random.Range(0,100) < ResponsePlayerProbability ){
		
			return true;
		}
		else{
		 return false;
		}

	}



	/// <summary>
	/// 策略内容：
	/// 收到玩家攻击:出拳30 防守50 gedge50 继续主动攻击20
	/// </summary>
	void ResponseAttackLogic(){
		// With the defaults 30/50/50/20 the total is 150 and the thresholds are 30/80/130/150, so
		// 0 to 29 attacks, 30 to 79 guards, 80 to 129 dodges and 130 to 149 does nothing.
		int curResponseTotleWeight = ResponseAttackWeight + ResponseGuardWeight + ResponseDodgeWeight + ResponseInActiveWeight;
		_tempResponseAttackWeight =ResponseAttackWeight ;
		_tempResponseGuardWeight = _tempResponseAttackWeight + ResponseGuardWeight;
		_tempResponseDodgeWeight = _tempResponseGuardWeight + ResponseDodgeWeight;
		_tempResponseInActiveWeight = _tempResponseDodgeWeight + ResponseInActiveWeight;
		int randomInt = UnityEngine.Random.Range (0,curResponseTotleWeight);

		if (randomInt >= 0 && randomInt < _tempResponseAttackWeight) {
			AIRandomAttack();
		} else if(randomInt >= _tempResponseAttackWeight &&  randomInt < _tempResponseGuardWeight) {
			AIOpenGuard();
			AICloseGuard(2,5);
		} else if (randomInt >= _tempResponseGuardWeight && randomInt < _tempResponseDodgeWeight) {
			AIDodge();
		} else {
			return;
		}
      }

	/// <summary>
	/// 策略内容：
	/// 玩家主动防守,出拳 30 继续主动攻击70
	/// </summary>
	void ResponseGuardLogic(){
		// Only the attack and inactive weights count here: with the defaults, 30 + 20 = 50, so a
		// roll of 0 to 29 (60%) attacks and anything higher does nothing.
		int curResponseTotleWeight = ResponseAttackWeight  + ResponseInActiveWeight;
		_tempResponseAttackWeight =ResponseAttackWeight ;
		_tempResponseInActiveWeight = _tempResponseAttackWeight + ResponseInActiveWeight;

	    int randomInt = UnityEngine.Random.Range (0,curResponseTotleWeight);
		if (randomInt >= 0 && randomInt < _tempResponseAttackWeight) {
			AIRandomAttack();
		}else {
			return;
		}
	}



	//AI随机攻击
	void AIRandomAttack(){
		// With the default totals 45/85/100, a roll of 0 to 44 throws a cross, 45 to 84 a hook and
		// 85 to 99 an uppercut; left or right is a coin flip each time.
		int randomInt = UnityEngine.Random.Range (0, AttackTotalWeight);
		//出拳
		if (randomInt >= 0 && randomInt < CrossAttackWeight) {
			if (RandomChooseFirst()) {
				_inputCommond.AddInputCommond(CommondType.CrossLeft);
			} else {
				_inputCommond.AddInputCommond(CommondType.CrossRight);
			}
			//左右勾拳
		} else if (randomInt >= CrossAttackWeight && randomInt < HookAttackWeight) {
			if (RandomChooseFirst()) {
				_inputCommond.AddInputCommond(CommondType.HookLeft);
			} else {
				_inputCommond.AddInputCommond(CommondType.HookRight);
			}
			//上勾拳
		} else if (randomInt >= HookAttackWeight && randomInt < UpHookWeightWeight) {
			if (RandomChooseFirst()) {
				_inputCommond.AddInputCommond(CommondType.UpHookLeft);
			} else {
				_inputCommond.AddInputCommond(CommondType.UpHookRight);
			}
		}
	}

    //初始化攻击方式权重
    void InitAttackWeight()
    {
		// Follows the same pattern as InitActiveModeWeight: the total is summed first, then the
		// in-place running sums are built.
		AttackTotalWeight = CrossAttackWeight + HookAttackWeight + UpHookWeightWeight;
		HookAttackWeight += CrossAttackWeight;
		UpHookWeightWeight +=HookAttackWeight;
		
	}

	void AIDodge(){
		_inputCommond.AddInputCommond(CommondType.Dodge);
	}


	void AIOpenGuard()
    {
        _inputCommond.AddInputCommond(CommondType.GuardOpen);
    }
    void AICloseGuard()
    {
		if (_inputCommond.CommondGuardIsVisble) {
			_inputCommond.AddInputCommond (CommondType.GuardClose);
		}
        
    }

	void AICloseGuard(float waitTImeMin , float waitTimeMax){
		StartCoroutine (WaitToCloseGuard (waitTImeMin, waitTimeMax));
	}

	IEnumerator WaitToCloseGuard(float waitTImeMin , float waitTimeMax)
	{
	   // Float Range includes both ends. The guard is closed only if CommondGuardIsVisble is still
	   // true when the wait ends.
	   yield return new WaitForSeconds (UnityEngine.Random.Range (waitTImeMin, waitTimeMax));
		if (_inputCommond.CommondGuardIsVisble) {
			_inputCommond.AddInputCommond (CommondType.GuardClose);
		}
	}

    float RandomNewThinkTime()
    {
        // Assigns CurThinkTime as well as returning it, so callers that ignore the result still
        // restart the countdown.
        return CurThinkTime = UnityEngine.Random.Range(THINK_TIME_MIN, THINK_TIME_MAX);
    }

    bool RandomChooseFirst()
    {
        // Range(0, 2) yields 0 or 1, which gives an even chance.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            return true;
        }

        return false;

    }

}
