/*
 * Swaps the materials on a boxer model's glove and short meshes by content id. BuildBind reuses or
 * adds the component, records the boxer id and caches the SkinnedMeshRenderers of the children
 * named Gloves and Shorts. The Set methods look the id up in ContentManager's glove-skin or short
 * table and load that row's SkinPath material from Resources.
 */
using UnityEngine;

/// <summary>
/// 拳手模型的皮肤：按拳套皮肤表与短裤表换上拳套、短裤的材质
/// </summary>
public class BoxerSkin : MonoBehaviour
{
    private int _boxerId;
    private Renderer _gloveRenderer;
    private Renderer _shortRenderer;

    public int BoxerId { get { return _boxerId; } }

    public static BoxerSkin BuildBind(GameObject boxerGo, int boxerId)
    {
        BoxerSkin skin = boxerGo.GetComponent<BoxerSkin>();
        if (skin == null)
        {
            skin = boxerGo.AddComponent<BoxerSkin>();
        }
        skin._boxerId = boxerId;
        skin._gloveRenderer = boxerGo.transform.Find("Gloves").GetComponent<SkinnedMeshRenderer>();
        skin._shortRenderer = boxerGo.transform.Find("Shorts").GetComponent<SkinnedMeshRenderer>();
        return skin;
    }

    public void SetGloveSkin(int gloveId)
    {
        ContentManager contentMgr = ContentManager.Instance;
        GlovesSkinContent content = contentMgr.FindContent<GlovesSkinContent>(gloveId, contentMgr.DicGlovesSkinContents);
        _gloveRenderer.material = Resources.Load<Material>(content.SkinPath);
    }

    public void SetShortSkin(int shortId)
    {
        ContentManager contentMgr = ContentManager.Instance;
        ShortContent content = contentMgr.FindContent<ShortContent>(shortId, contentMgr.DicShortsContents);
        _shortRenderer.material = Resources.Load<Material>(content.SkinPath);
    }
}
