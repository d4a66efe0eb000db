/*
 * On Awake, gives the character a "HitBoxsFather" child with an identity local transform and
 * builds every inspector-set HitBox under it, so the boxes exist before other components' Start
 * runs.
 */
using UnityEngine;

public class HitBoxs : MonoBehaviour {

	public HitBox[] HitBoxArray;

	[HideInInspector]
	public Transform Charactor;

	[HideInInspector]
	public GameObject HitBoxsFather ;

	public virtual void Awake () {
		
		Charactor = transform;
		
		HitBoxsFather = new GameObject ( "HitBoxsFather");
		
		HitBoxsFather.transform.SetParent (transform);
		
		HitBoxsFather.transform.localPosition = Vector3.zero;
		
		HitBoxsFather.transform.localEulerAngles = Vector3.zero;
		
		HitBoxsFather.transform.localScale = new Vector3 (1, 1, 1);

		InitHitBoxArray();
	}
	
	public virtual void InitHitBoxArray(){
	    for (int i = 0; i < HitBoxArray.Length; i++) {
			HitBoxArray[i].Init(HitBoxsFather.transform ,Charactor);
		}
	}	
	
}
