/*
 * Shared tag name constants, so every tag comparison in the game uses the same spelling.
 */
using UnityEngine;

public class Tags
{
    public const string Player        = "Player";
    public const string Enemy         = "Enemy";
    public const string CameraFlashPos= "CameraFlashPos";
    public const string BlueBoxer     = "BlueBoxer";
    public const string RedBoxer      = "RedBoxer";
}
