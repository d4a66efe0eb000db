/*
 * Wraps one pooled particle effect. Init applies the config's loop flag and leaves the effect
 * stopped and inactive. PlayInWorldPos or PlayInLoaclPos shows and starts it. While in use, Update
 * hands it back to FxControlManager once the particle system stops, and it keeps counting
 * PlayTime, which the manager uses to pick an object to restart when the pool is full.
 */
using UnityEngine;

public class FxObject : MonoBehaviour {

	int _id;

	ParticleSystem _particleSystem;

	bool _isInUse;

	Transform _father;
	
	float _playTime;

	public int  ID{
		get{ return _id;}
	}

	public ParticleSystem MainParticleSystem {
		get { return _particleSystem;}
	}

	public Transform Father{
		get{ return _father;}
	}

	public float PlayTime{
		get { return _playTime;}
        set{ _playTime = value; }
	}

	public bool IsInUse{
		get{ return _isInUse;}
		set{ _isInUse = value; }
	}

	public void Init(FxConfigContent fxConfigContent){
		_id = fxConfigContent.Id;

		// Requires a ParticleSystem on the same GameObject as this component.
		_particleSystem = transform.GetComponent <ParticleSystem>();
		
		var prefabMain = _particleSystem.main;

		prefabMain.loop = fxConfigContent.IsLoop;

		_particleSystem.Stop ();
		
		gameObject.SetActive (false);

		_playTime = 0;
	}
	void Update(){
		if(!_isInUse){
			return;
		}
		// A looping system does not stop on its own, so it stays in use until the manager recycles
		// it.
		if (_particleSystem.isStopped) {

			FxControlManager.Instance.RecycleFxObject (this);
		}
		_playTime +=Time.deltaTime;
	}


	public void PlayInWorldPos(Vector3 pos ){
		transform.position = pos;

		gameObject.SetActive (true);

		_particleSystem.Play ();
		_isInUse = true;
	}



	public void PlayInLoaclPos(Transform father , Vector3 localPos){
		transform.SetParent(father);
		transform.localPosition = localPos;

		gameObject.SetActive (true);


		_particleSystem.Play ();
		_isInUse = true;

	}



	public void RecycleFxObject(){

		
		    _particleSystem.Stop ();
		
		gameObject.SetActive (false);
		IsInUse = false;

		PlayTime = 0;
	}

	void OnDestroy(){
	    FxControlManager.Instance.RemoveFxObject(this);	
	}
}
