/*
 * Trigger on a fist that forwards contacts with another boxer's hit boxes to a callback. A contact
 * is dropped while the trigger is switched off, when the other collider has no
 * BoxerHitBoxComponet, or when it belongs to the same character.
 */
using UnityEngine;

public class BoxerHitTrigger : MonoBehaviour, IHitTrigger
{

    public BoxerHitBoxs.OnHitTriggerEnterDelegate OnHitTriggerEnterCallBack;

    private BoxerHitBoxComponet _boxerHitBoxComponet;

    private bool _visble;
    public bool Visble { get { return _visble; } }
    public Transform Character
    {
        get
        {
            // Relies on a BoxerHitBoxComponet on the same object, looked up in Awake; without one
            // this logs an error and returns null.
            if (_boxerHitBoxComponet == null)
            {
                Debug.LogError("未获取到HitBoxComponet");
                return null;
            }
            return _boxerHitBoxComponet.Character;
        }
    }

    private void Awake()
    {
        _boxerHitBoxComponet = transform.GetComponent<BoxerHitBoxComponet>();
    }

    public void SetVisble(bool b)
    {
        _visble = b;
    }

    public void OnTriggerEnter(Collider other)
    {
        if (!_visble)
            return;
        BoxerHitBoxComponet hitBoxComponet = other.GetComponent<BoxerHitBoxComponet>();
        if (hitBoxComponet == null)
        {
            return;
        }

        // Stops a fist from registering hits on its own boxer's body.
        if (hitBoxComponet.Character == this.Character)
        {
            return;
        }
        if (OnHitTriggerEnterCallBack != null)
            OnHitTriggerEnterCallBack(other, hitBoxComponet);
    }
}
