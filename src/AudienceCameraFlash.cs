/*
 * Wraps one flash unit: Build attaches this component and caches the object's Animation, and Flash
 * moves the unit under the given transform, zeroes its local position and world rotation, then
 * plays the flash clip.
 */
using UnityEngine;

/// <summary>
/// 闪光灯
/// </summary>
public class AudienceCameraFlash : MonoBehaviour {

    private const string ANIM_NAME_FLASH = "FlashLight";
    private Animation _anim; 

    /// <summary>
    /// 安装闪光组件
    /// </summary>
    public static AudienceCameraFlash Build(GameObject father)
    {
        AudienceCameraFlash flash = father.AddComponent<AudienceCameraFlash>();
        flash.Init();
        return flash;
    }

    private void Init() {
        _anim = transform.GetComponent<Animation>();
    }

    /// <param name="root">指定生成特效的位置</param>
    public void Flash(Transform root)
    {
        // A unit still playing its flash ignores the request, so that flash is skipped instead of
        // restarted.
        if (_anim.isPlaying) {
            return;
        }
        transform.SetParent(root);
        transform.localPosition = Vector3.zero;
        transform.eulerAngles = Vector3.zero;
        _anim.Play(ANIM_NAME_FLASH);
    }

}
