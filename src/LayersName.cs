/*
 * Holds the Role layer name and turns it into a layer index through LayerMask.NameToLayer each
 * time LayerRole is read.
 */
using UnityEngine;

public class LayersName
{
    public const string Role            = "Role";

    static public int LayerRole
    {
        get 
        {
            return GetLayerMask(Role);
        }
    }

    static private int GetLayerMask(string layerName)
    {
        return LayerMask.NameToLayer(layerName);
    }
}
