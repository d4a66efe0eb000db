/*
 * Describes one hit box bound to a bone. HitBox.Init creates a child GameObject under the given
 * container and tags it with the BoxType name. It then adds a trigger sphere or box collider and,
 * for fist types only, a kinematic rigidbody. AddHitComponent then attaches a HitBoxComponet that
 * keeps the box on its bone. HitTags lists the tag strings; the fist and body strings match the
 * HitBoxType member names the tag is built from.
 */
using UnityEngine;

public class HitTags{

	public const string HitBox_HitLeftFist = "HitBox_HitLeftFist";//打击盒
	public const string HitBox_HitRightFist = "HitBox_HitRightFist";

	public const string HitBox_Head ="HitBox_Head";//受击盒
	public const string HitBox_Body ="HitBox_Body";
	public const string HitBox_Dodge ="HitBox_Dodge";
}


[System.Serializable]
public class HitBox
{
	public ColliderSharp Sharp = ColliderSharp.Sphere;
	public float Radius = 0.2F;
	public Vector3 BoxSize = new Vector3 (0.2F, 0.2F, 0.2F);

	public bool DefaultVisble = true;
	public Vector3 Offset;
	public Transform BoneBip;


	[HideInInspector]
	public Transform Character;

	[HideInInspector]
	public Transform HitBoxFather;
	
	[HideInInspector]
	public Transform HitBoxTran;

	[HideInInspector]
	public GameObject  HitBoxGo;
	
	[HideInInspector]
	public Collider HitCollider;

	public HitBoxType BoxType = HitBoxType.HitBox_Body;


	BoxCollider _boxCollider;
	SphereCollider _sphereCollider;
	Rigidbody _rigidbody;

	public void Init(Transform father , Transform charactor ){

		// Without a bone the box is not built, and HitBoxGo stays null.
		if (BoneBip == null) {
			Debug.LogError ("骨骼节点不可为空");
			return;		
		}


		HitBoxFather = father;
		Character = charactor;

		HitBoxGo = new GameObject ( "HitBox" + BoneBip.name);
		HitBoxTran = HitBoxGo.transform;

		HitBoxTran.SetParent (father);
		HitBoxTran.localPosition = Vector3.zero;
		HitBoxTran.localEulerAngles = Vector3.zero;
		HitBoxTran.localScale = new Vector3 (1, 1, 1);

		// Unity needs each tag to exist in the project's tag list, or assigning it throws.
		HitBoxGo.tag = BoxType.ToString();

		AddCollider ();
		CheckToAddRigiBody ();
	}

	public virtual void AddCollider(){
	
		
		switch (Sharp) {
		case ColliderSharp.Box:
			
			_boxCollider = HitBoxGo.AddComponent<BoxCollider> ();
			HitCollider = _boxCollider;
			_boxCollider.size = BoxSize;

			break;
		case ColliderSharp.Sphere:
			_sphereCollider = HitBoxGo.AddComponent<SphereCollider> ();
			_sphereCollider.radius = Radius;
			HitCollider = _sphereCollider;
			break;
		default:
			break;
		}
		// Every collider acts only as a trigger, and DefaultVisble decides whether it starts
		// enabled.
		HitCollider.isTrigger = true;
		HitCollider.enabled = DefaultVisble;
	}

	void CheckToAddRigiBody(){

		// Unity raises trigger events only when one object in the pair has a rigidbody, so fists
		// carry a kinematic one that follows the bone without physics moving it.
		switch (BoxType) {
		case HitBoxType.HitBox_HitRightFist:
		case HitBoxType.HitBox_HitLeftFist:
			AddRigiBody();
			break;

		default:
		    break;
		}
	}
	public virtual void AddRigiBody(){
		_rigidbody = HitBoxGo.AddComponent<Rigidbody>();
		_rigidbody.useGravity = false;
		_rigidbody.isKinematic = true;
	}

	public virtual T AddHitComponent<T>() where T : HitBoxComponet{
		T hitBoxComponet = HitBoxGo.AddComponent<T> ();
		hitBoxComponet.SetHitBox (this);
		return hitBoxComponet;
	}


}
