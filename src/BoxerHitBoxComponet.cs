/*
 * Adds a boxer code to a hit box component, set through SetBoxerCode and read through BoxerCode;
 * its SetHitBox and FixedUpdate overrides only call the base versions.
 */
using UnityEngine;



public class BoxerHitBoxComponet : HitBoxComponet ,IBoxerCode {

	private int _boxerCode;
   
    public int BoxerCode
    {

        get { return _boxerCode; }
    }


    public void SetBoxerCode(int code)
    {
        _boxerCode = code;
    }

    public override void SetHitBox(HitBox hitBox)
    {
        base.SetHitBox(hitBox);
        
    }

    public override void FixedUpdate()
    {
        base.FixedUpdate();
        
    }
}
