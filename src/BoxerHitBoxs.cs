/*
 * Turns fist contacts into damage judgments for one boxer. Awake gives every hit box a
 * BoxerHitBoxComponet and gives the two fist boxes (indices 2 and 3) a BoxerHitTrigger whose enter
 * callback points back here. All fist triggers then start switched off. Init must run afterwards,
 * once the character's BoxerState has its code, so that every component carries the owner's code.
 * When an enabled fist touches another boxer's hit box, the matching handler finds a contact point
 * by raycast and passes attacker code, defender code, zone tag and point to DamageDeciderManager.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BoxerHitBoxs : HitBoxs, IBoxerCode
{
    /// <summary>
    /// 左拳攻击触发器
    /// </summary>
    public const int INDEX_LEFT_TRIGGER = 2;

    /// <summary>
    /// 右拳攻击触发器
    /// </summary>
    public const int INDEX_RIGHT_TRIGGER = 3;

    /// <summary>
    /// 左拳的触发器
    /// </summary>
    [HideInInspector]
    public BoxerHitTrigger LeftHitTrigger;
    /// <summary>
    /// 右拳攻击触发器
    /// </summary>
    [HideInInspector]
    public BoxerHitTrigger RightHitTrigger;


    // 选手 ControlCode
    private int _boxerCode;
    /// <summary>
    /// Stays 0 until Init copies it from BoxerState; the fist handlers report it as the attacker.
    /// </summary>
    public int BoxerCode { get { return _boxerCode; } }

    /// <summary>
    /// Signature the fist triggers call on contact: the collider touched and the
    /// BoxerHitBoxComponet found on it, which carries the target's code and zone tag.
    /// </summary>
    public delegate void OnHitTriggerEnterDelegate(Collider other, BoxerHitBoxComponet hitBoxComponet);
    [HideInInspector]
    public List<BoxerHitBoxComponet> ListBoxerHitBoxComponets = new List<BoxerHitBoxComponet>();

    public override void Awake()
    {
        base.Awake();
        for (int i = 0; i < HitBoxArray.Length; i++)
        {
            // One component per hit box, in HitBoxArray order; Init later stamps the owner's code
            // onto each of them.
            ListBoxerHitBoxComponets.Add(HitBoxArray[i].AddHitComponent<BoxerHitBoxComponet>());
        }

        // Fist triggers are added only when HitBoxArray reaches indices 2 and 3; otherwise a
        // warning is logged instead.
        if(HitBoxArray.Length > INDEX_LEFT_TRIGGER)
        {
            LeftHitTrigger = HitBoxArray[INDEX_LEFT_TRIGGER].HitBoxGo.AddComponent<BoxerHitTrigger>();
        }
        else
        {
            Debug.LogWarning("左手HitTrigger添加失败，HitBoxArray找不到索引:" + INDEX_LEFT_TRIGGER);
        }

        if (HitBoxArray.Length > INDEX_RIGHT_TRIGGER)
        {
            RightHitTrigger = HitBoxArray[INDEX_RIGHT_TRIGGER].HitBoxGo.AddComponent<BoxerHitTrigger>();
        }
        else
        {
            Debug.LogWarning("右手HitTrigger添加失败，HitBoxArray找不到索引:" + INDEX_RIGHT_TRIGGER);
        }


        LeftHitTrigger.OnHitTriggerEnterCallBack = new OnHitTriggerEnterDelegate(HandleLeftHitTriggerEnterCallBack);
        RightHitTrigger.OnHitTriggerEnterCallBack = new OnHitTriggerEnterDelegate(HandleRightHitTriggerEnterCallBack);

        // 关闭所有trigger
        CloseAllHitTrigger();
    }

    public void Init()
    {
        BoxerState boxerState = Charactor.GetComponent<BoxerState>();
        // A boxer still holding the default code could not be told apart in damage judging, so
        // Init throws rather than continue.
        if (boxerState.BoxerCodeIsDefault())
        {
            throw new Exception(boxerState.ToString() + "code未分配");
        }

        this._boxerCode = boxerState.BoxerCode;

        for (int i = 0; i < ListBoxerHitBoxComponets.Count; i++)
        {
            ListBoxerHitBoxComponets[i].SetBoxerCode(boxerState.BoxerCode);
        }
    }

    public void SetLeftTriggerVisble(bool b)
    {
        LeftHitTrigger.SetVisble(b);
    }

    public void SetRightTriggerVisble(bool b)
    {
        RightHitTrigger.SetVisble(b);
    }

    #region hitTrigger
    public void CloseAllHitTrigger()
    {
        // Triggers ignore contacts while switched off, so fists only hit during windows opened
        // through SetLeftTriggerVisble and SetRightTriggerVisble.
        SetLeftTriggerVisble(false);
        SetRightTriggerVisble(false);
    }


    public void HandleLeftHitTriggerEnterCallBack(Collider other, BoxerHitBoxComponet hitBoxComponet)
    {
        // The contact point is searched along the line from the left fist to the target's
        // transform origin; the fist position is used when no hit is found.
        Vector3 hitpos = GetHitPos(LeftHitTrigger.transform.position, other.transform.position - LeftHitTrigger.transform.position, other.transform);
        // Only the three zone tags produce a judgment and any other tag is ignored; the defender
        // is the code stamped on the touched component.
        switch (hitBoxComponet.HitTags)
        {
            case HitTags.HitBox_Head:
                DamageDeciderManager.Instance.JudgeAttack(BoxerCode, hitBoxComponet.BoxerCode, HitTags.HitBox_Head, hitpos);
                break;
            case HitTags.HitBox_Body:
                DamageDeciderManager.Instance.JudgeAttack(BoxerCode, hitBoxComponet.BoxerCode, HitTags.HitBox_Body, hitpos);
                break;
            case HitTags.HitBox_Dodge:
                DamageDeciderManager.Instance.JudgeAttack(BoxerCode, hitBoxComponet.BoxerCode, HitTags.HitBox_Dodge, hitpos);
                break;

        }
    }

    public void HandleRightHitTriggerEnterCallBack(Collider other, BoxerHitBoxComponet hitBoxComponet)
    {
        Vector3 hitpos = GetHitPos(RightHitTrigger.transform.position, other.transform.position - RightHitTrigger.transform.position, other.transform);
        switch (hitBoxComponet.HitTags)
        {
            case HitTags.HitBox_Head:
                DamageDeciderManager.Instance.JudgeAttack(BoxerCode, hitBoxComponet.BoxerCode, HitTags.HitBox_Head, hitpos);
                break;
            case HitTags.HitBox_Body:
                DamageDeciderManager.Instance.JudgeAttack(BoxerCode, hitBoxComponet.BoxerCode, HitTags.HitBox_Body, hitpos);
                break;
            case HitTags.HitBox_Dodge:
                DamageDeciderManager.Instance.JudgeAttack(BoxerCode, hitBoxComponet.BoxerCode, HitTags.HitBox_Dodge, hitpos);
                break;

        }
    }
    #endregion


    Vector3 GetHitPos(Vector3 origian, Vector3 Dir, Transform HitTran)
    {
        // The ray starts at the fist and has no length limit, so it may also pass colliders beyond
        // the target; the loop keeps only the hit on the target transform. Example: a fist at
        // (0,1,0) and a target origin at (0,1,2) give direction (0,0,2), and the result is where
        // that line meets the target's collider.
        RaycastHit[] hits = Physics.RaycastAll(origian, Dir);
        for (int i = 0; i < hits.Length; i++)
        {
            if (hits[i].transform == HitTran)
            {
                return hits[i].point;
            }

        }
        // Fallback when the ray meets nothing on the target, for instance when the fist already
        // sits inside its collider, so callers always get a position.
        return origian;
    }
}
