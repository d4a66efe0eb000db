/*
 * Draws a polygon graphic whose edge weights are stored in a PolygonImageEdge. A new component
 * gets four weights, all set to zero.
 */
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 多边形图片（属性雷达图）：每条边的权重决定该顶点到中心的比例
/// </summary>
public class PolygonImage : MaskableGraphic
{
    private const int DEFAULT_EDGE_COUNT = 4;

    //边权重，预设中序列化；空白预设时为四条边
    public PolygonImageEdge edgeWeights = NewEdgeWeights(DEFAULT_EDGE_COUNT);

    private static PolygonImageEdge NewEdgeWeights(int edgeCount)
    {
        PolygonImageEdge edge = new PolygonImageEdge();
        // Writes the private m_Weights list through reflection. If that field is renamed, GetField
        // returns null and the field initializer throws.
        typeof(PolygonImageEdge).GetField("m_Weights", BindingFlags.Instance | BindingFlags.NonPublic)
            .SetValue(edge, new List<float>(new float[edgeCount]));
        return edge;
    }
}
