/*
 * Contract for a UI part exposing its type, GameObject and Transform, with init, set-up, recycle
 * and visibility calls.
 */
using UnityEngine;

/// <summary>
/// Interface for the part of ui
/// </summary>
public interface IBaseComponet {
    bool IsVisble { get; }
    UIComType ComType { get; }
    GameObject ComGo { get; }
    Transform ComTran { get; }
    void Init();
    void SetCom();
    void Recycle();
    void SetVisble(bool isVisble);
}
