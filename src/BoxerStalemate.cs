/*
 * Keeps a boxer squared up to its opponent: LookBattleBoxer turns it, on the ground plane, to face
 * the boxer it fights.
 */
using UnityEngine;

public class BoxerStalemate : MonoBehaviour
{
    //对手
    private Transform _battleBoxer;

    public void Init(Transform battleBoxer)
    {
        _battleBoxer = battleBoxer;
    }

    public void LookBattleBoxer()
    {
        Vector3 dir = _battleBoxer.position - transform.position;
        dir.y = 0;
        transform.rotation = Quaternion.LookRotation(dir);
    }
}
