/*
 * Serializable holder for float weights set in the Inspector. EdgeCount treats a null list as
 * zero.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class PolygonImageEdge
{
    [SerializeField]
    private List<float> m_Weights;

    public int EdgeCount { get { return m_Weights == null ? 0 : m_Weights.Count; } }

    public List<float> Weights
    {
        get
        {
            return m_Weights;
        }
    }
}
