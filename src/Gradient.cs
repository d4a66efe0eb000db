/*
 * Colors a UI graphic with a vertical gradient. ModifyMesh takes the triangle vertex stream, and
 * ModifyVertices finds the lowest and highest vertex y. It then multiplies each vertex color by a
 * blend from bottomColor to topColor, chosen by that vertex's height. Finally the stream is
 * written back into the mesh.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

[AddComponentMenu("UI/Effects/Gradient")]
public class Gradient : BaseMeshEffect {

    [SerializeField] private Color32 topColor = Color.white;
    [SerializeField] private Color32 bottomColor = Color.black;

    public override void ModifyMesh(VertexHelper vh)
    {
        if(!IsActive())
        {
            return;
        }

        List<UIVertex> vertexList = new List<UIVertex>();
        vh.GetUIVertexStream(vertexList);

        ModifyVertices(vertexList);

        // The stream read above is a plain triangle list, so the helper is emptied and refilled as
        // triangles.
        vh.Clear();

        vh.AddUIVertexTriangleStream(vertexList);
    }

    public void ModifyVertices(List<UIVertex> vertexList)
    {
        if (!IsActive())
        {
            return;
        }

        float bottomY = float.MaxValue;
        float topY = float.MinValue;

        for (int i = 0; i < vertexList.Count; i++)
        {
            UIVertex uiVertex = vertexList[i];
            float y = uiVertex.position.y;
            if (y > topY)
            {
                topY = y;
            }
            else if (y < bottomY)
            {
                bottomY = y;
            }
        }

        float height = topY - bottomY;

        for (int i = 0; i < vertexList.Count; i++)
        {
            UIVertex newVertex = vertexList[i];
            // The blend factor is the vertex's share of the height: with bottom 0, top 100 and y
            // 25 it is 0.25, a quarter of the way from bottomColor to topColor.
            Color newColor = newVertex.color * Color32.Lerp(bottomColor, topColor, (newVertex.position.y - bottomY) / height);
            // The product is a Color with 0..1 channels, so each channel is scaled by 255 and
            // truncated back to a byte.
            newVertex.color = new Color32((byte)(newColor.r * 255f), (byte)(newColor.g * 255f), (byte)(newColor.b * 255f), (byte)(newColor.a * 255f)); //数值类型转换!
            vertexList[i] = newVertex;
        }
    }
}
