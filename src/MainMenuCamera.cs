/*
 * Wraps the main menu camera. It plays its two view clips and shows or hides the role layer by
 * changing the culling mask. Build must come first, since it is the only place that caches the
 * Camera and the Animation. It reuses an existing component or adds one, so calling it again on
 * the same object gives the same instance.
 */
using UnityEngine;

/// <summary>
/// 主菜单相机：商店视角与原始视角之间的镜头动画，角色层的显示与隐藏
/// </summary>
public class MainMenuCamera : MonoBehaviour
{
    public const string ANIM_NAME_SHOW_VIEW = "MainMenuCamera_ShowView";                //推进到商店视角
    public const string ANIM_NAME_BACK_ORIGINAL_VIEW = "MainMenuCamera_BackOriginalView"; //回到原始视角

    private Camera _camera;
    private Animation _anim;

    public static MainMenuCamera Build(GameObject cameraGo)
    {
        MainMenuCamera mainMenuCamera = cameraGo.GetComponent<MainMenuCamera>();
        if (mainMenuCamera == null)
        {
            mainMenuCamera = cameraGo.AddComponent<MainMenuCamera>();
        }
        // Without these, every other method would hit null fields.
        mainMenuCamera._camera = cameraGo.GetComponent<Camera>();
        mainMenuCamera._anim = cameraGo.GetComponent<Animation>();
        return mainMenuCamera;
    }

    /// <summary>
    /// 设置相机是否渲染角色层
    /// </summary>
    public void SetRoleCullingVisible(bool isVisible)
    {
        if (isVisible)
        {
            // OR sets only the role layer's bit, and AND with the inverted bit clears only that
            // bit. Other layers are left untouched, and calling either branch twice gives the same
            // result.
            _camera.cullingMask |= 1 << LayersName.LayerRole;
        }
        else
        {
            _camera.cullingMask &= ~(1 << LayersName.LayerRole);
        }
    }

    public void PlayShowViewAnim()
    {
        _anim.Play(ANIM_NAME_SHOW_VIEW);
    }

    public void PlayBackOriginalViewAnim()
    {
        _anim.Play(ANIM_NAME_BACK_ORIGINAL_VIEW);
    }
}
