/*
 * Keeps a hit box GameObject on its bone every physics step and exposes its character and tag; it
 * stays idle until SetHitBox gives it non-null data.
 */
using UnityEngine;

public class HitBoxComponet : MonoBehaviour {
	[HideInInspector]
	public HitBox HitBoxDate;

	public Transform Character{
		get { return HitBoxDate.Character; }
	}

	public string HitTags{
		get { return tag;}
	}

	public virtual void SetHitBox(HitBox hitBox){
	
		if (hitBox == null) {
			
			Debug.LogError( "HitBox不可为空");
			return;
		}

		HitBoxDate = hitBox;
	}
	public virtual void  FixedUpdate () {
		if (HitBoxDate == null) {
			return;
		}
		// Offset is added in world space, so it does not turn with the bone.
		transform.position = HitBoxDate.BoneBip.position + HitBoxDate.Offset;

	}
}
