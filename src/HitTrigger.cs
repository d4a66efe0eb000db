/*
 * Filters trigger contacts for a hit box: a contact counts only after SetVisble(true), only with
 * objects that carry a HitBoxComponet, and only between different characters.
 */
using UnityEngine;

public class HitTrigger :MonoBehaviour ,IHitTrigger{

	private HitBoxComponet _hitBoxCom;

    private bool _visble;

	public bool Visble {
        
        get { return _visble; }
    }

	public Transform Character{
        get
        {
            if (_hitBoxCom == null)
            {
                Debug.LogError("未获取到HitBoxComponet");
                return null;
            }
            return _hitBoxCom.Character;
        }
    }

    public virtual void Awake () {

		// Looks on this GameObject only, so the HitBoxComponet must be added before this
		// component's Awake runs; otherwise Character logs an error and returns null.
		_hitBoxCom = gameObject.GetComponent<HitBoxComponet>();
	}
	

    public void SetVisble(bool b)
    {
        _visble = b;
    }

	public virtual void OnTriggerEnter (Collider other) {

        if (!_visble)
        {
            return;
        }
        HitBoxComponet otherHitBoxComponet = other.GetComponent<HitBoxComponet>();

		if (otherHitBoxComponet == null) {
			return;
		}

	    if (otherHitBoxComponet.Character == Character) {
			return;
		}

	}
}
