/*
 * Holds one clip's playback settings, filled from an AnimationDataConfigContent row. AnimState is
 * bound later by AnimationControl.Init, and Speed reads and writes through it, so Speed throws
 * until then. The array constructor picks the first clip whose name equals config.ClipName and
 * leaves Clip null if none does. The other constructor takes the clip as given.
 */
using UnityEngine;
using LitJson;

[System.Serializable]
public class AnimationData
{
    /// <summary>
    /// 动画片段
    /// </summary>
    public AnimationClip Clip;
    /// <summary>
    /// 动画片段名
    /// </summary>
    public string ClipName;
    /// <summary>
    /// 动画类型
    /// </summary>
    public AnimationType AnimType;
    /// <summary>
    /// 动画播放模式
    /// </summary>
    public WrapMode Mode;
    /// <summary>
    /// 动画播放状态
    /// </summary>
    public AnimationState AnimState;
    /// <summary>
    /// 动画播放速度
    /// </summary>
    public float Speed
    {
        // Values are stored on the bound AnimationState, not in this object.
        get { return AnimState.speed; }
        set { AnimState.speed = value; }
    }
    /// <summary>
    /// 动画自动播放
    /// </summary>
    public bool AutoPlay;
    /// <summary>
    /// 初始动画播放速度
    /// </summary>
    public float OriginalSpeed = 1;

    public AnimationData(AnimationClip[] clips, AnimationDataConfigContent config)
    {
        for (int i = 0; i < clips.Length; i++)
        {
            if (clips[i].name == config.ClipName)
            {
                Clip = clips[i];
                break;
            }
        }
        ClipName = config.ClipName;
        AnimType = config.AnimationType;
        OriginalSpeed = config.OriginalSpeed;
        Mode = config.WrapMode;
        AutoPlay = config.IsAutoPlay;
    }

    public AnimationData(AnimationClip clip, AnimationDataConfigContent config)
    {
        Clip = clip;
        ClipName = config.ClipName;
        AnimType = config.AnimationType;
        OriginalSpeed = config.OriginalSpeed;
        Mode = config.WrapMode;
        AutoPlay = config.IsAutoPlay;
    }
}
