/*
 * Pools particle effects by config id under a single singleton GameObject that survives scene
 * loads. Play first reuses an idle FxObject of that id. If none is idle, it creates one while the
 * list is below the config's MaxCount; otherwise it restarts the object with the largest PlayTime.
 * FxObject calls back into the manager to recycle itself when its particles stop, and to leave its
 * pool when destroyed. Configs are read from ContentManager, and FindContent throws for an id with
 * no config.
 */
using UnityEngine;
using System.Collections.Generic;

public class FxControlManager : MonoBehaviour {

	private static FxControlManager _instance = null;
	private static readonly object _lock = new System.Object();
	
	private bool _isInit;

	Dictionary<int ,List<FxObject>>  _dicFxObjects = new Dictionary <int , List<FxObject>>(); 

	/// <summary>
	/// Uses a double-checked lock: the first access creates the GameObject, keeps it across scene
	/// loads and adds this component, so the manager never needs to be placed in a scene.
	/// </summary>
	public static FxControlManager Instance
	{
		get
		{
			if (_instance == null)
			{
				lock (_lock)
				{
					
					if (_instance == null)
					{	
						GameObject instanceObj = new GameObject ("(Singleton)FxControlManager");
						GameObject.DontDestroyOnLoad (instanceObj);
						_instance = instanceObj.AddComponent<FxControlManager> ();
						_instance.Init ();
					}
					
				}
			}
			
			return _instance;
		}
	}

	public void Init(){



	}

	FxObject CreateFxObject( int id ){
	
		FxConfigContent fxContent =  FindContent (id);

		FxObject newFxObject = ResourcesLoadFxObject (fxContent.Path);
		
		newFxObject.Init (fxContent);
		
		return newFxObject;
	}

	FxObject ResourcesLoadFxObject(string path){
	
		// The new instance is parented under the manager and left inactive, so it stays hidden
		// until it is played.
		GameObject go = GameObject.Instantiate(Resources.Load (path ,typeof(GameObject))as GameObject);

		FxObject fxObject = go.AddComponent<FxObject>();
		
		go.transform.SetParent (transform);

		go.SetActive (false);

		return fxObject;
		
	}

	//预加载Fx
	public void OrderFx(int id , int  count = 1){
		// Preloads up to count objects but stops once the pool reaches MaxCount; for example,
		// count 5 with MaxCount 3 on an empty pool creates 3.
		for (int i = 0; i < count; i++) {
			if (!_dicFxObjects.ContainsKey (id)) {
				List<FxObject> newList = new List<FxObject> ();
				_dicFxObjects.Add (id, newList);
			}
			if (_dicFxObjects[id].Count < FindContent (id).MaxCount) {
				FxObject orderFxObject = CreateFxObject (id);
				
				_dicFxObjects [id].Add (orderFxObject);
			}
			else {
				return;
			}
		}
	}

	//播放特效
	public void PlayFx(int id , Vector3 worldPos){
		Play (id , worldPos , FxPlayMode.WorldPos ,null);
	
	}

	public void PlayFx(int id ,Transform father , Vector3 localPos){
		Play (id , localPos, FxPlayMode.LocalPos ,father);
	}

    

	//清空相应特效
	public void ClearFxObjects(int id){	

		if (_dicFxObjects.ContainsKey (id)) {
			for (int i = 0; i < _dicFxObjects[id].Count; i++) {
				// Destroy is deferred to the end of the frame, so FxObject.OnDestroy removes
				// entries only after this loop and Clear have run.
				Destroy (_dicFxObjects[id][i].gameObject);
			}
			_dicFxObjects[id].Clear ();
		
		}

	}

	void Play(int id , Vector3 pos , FxPlayMode fxPlayMode , Transform father){
	
		if (!_dicFxObjects.ContainsKey (id)) {//如果没预加载该特效
			List<FxObject> newList = new List<FxObject> ();
			_dicFxObjects.Add (id, newList);
		}

		for (int i = 0; i< _dicFxObjects[id].Count; i++) {//查询有没有空闲的特效
			if (!_dicFxObjects [id] [i].IsInUse) {

			   Play(_dicFxObjects[id][i] , pos,father , fxPlayMode);
			   return;
			}
		}

		if (_dicFxObjects[id].Count < FindContent (id).MaxCount) {//如果没有特效，并且生成特效没超过上限，那就生成一个

			FxObject newFxObject = CreateFxObject(id);
			_dicFxObjects[id].Add(newFxObject);
			Play(newFxObject , pos , father , fxPlayMode);
			return;
		}

		//如果没有特效，并且生成特效已超过上限，那就寻找播放时间最久的那个
		float maxTimer = 0;
		int  maxIndex =0;

		for (int i = 0; i< _dicFxObjects[id].Count; i++) {

			if (_dicFxObjects [id] [i].PlayTime > maxTimer) {
				maxTimer = _dicFxObjects [id] [i].PlayTime;
				maxIndex = i;
			}
		}
		RecycleFxObject (_dicFxObjects [id] [maxIndex]);
		Play(_dicFxObjects[id][maxIndex] , pos , father , fxPlayMode);
	}
	void Play(FxObject fxObject , Vector3 pos , Transform father ,  FxPlayMode fxPlayMode ){
		switch (fxPlayMode) {
		case FxPlayMode.WorldPos:
			fxObject.PlayInWorldPos(pos);
			break;
		case FxPlayMode.LocalPos:
			// Reparents the object to father; RecycleFxObject later moves it back under the
			// manager.
			fxObject.PlayInLoaclPos(father ,pos);
			break;
		default:
			break;
		}
	}

	/// <summary>
	/// Stops and hides the object, then moves it back under the manager so it no longer follows the
	/// transform it was played on.
	/// </summary>
	public void RecycleFxObject(FxObject fxObject){
	
		fxObject.RecycleFxObject ();

		fxObject.transform.SetParent (transform);
	}

	/// <summary>
	/// Called from FxObject.OnDestroy so that destroyed objects leave their pool.
	/// </summary>
	public void RemoveFxObject(FxObject fxObject){
		if (_dicFxObjects.ContainsKey (fxObject.ID)) {
			_dicFxObjects [fxObject.ID].Remove (fxObject);
		}
	}

	FxConfigContent FindContent(int id){
		
		if(ContentManager.Instance.DicFxConfigContents.ContainsKey(id))
		{
			return ContentManager.Instance.DicFxConfigContents[id];
		}
		
		
		throw new System.Exception ("字典找不到" + id + "的特效配置");
	}

}
