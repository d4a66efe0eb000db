/*
 * Contract for a hit trigger exposing its visibility and its character Transform.
 */
using UnityEngine;

/// <summary>
/// 碰撞作用
/// </summary>
public interface IHitTrigger
{
    bool Visble { get; }
    Transform Character { get; }
    void SetVisble(bool b);
}
