/*
 * Holds one ordered sound's AudioSource, its SoundType and the volume it was created with, all
 * fixed at construction.
 */
using UnityEngine;

public class SoundData
{
    #region
    private AudioSource _audioSource; //音效AudioSource组件
    private SoundType _soundType; //音效类型
    /// <summary>
    /// SetVolume scales from this value, not from the current volume. So percent 0.5 on 0.8 gives
    /// 0.4, and a later percent 1 restores 0.8.
    /// </summary>
    private float _originalVolume; //原初音量 设置音量大小时会用到
    #endregion

    /// <summary>构造函数，用于构建SoundData</summary>
    /// <param name="audioSource">音效播放源</param>
    /// <param name="soundType">音效类型</param>
    /// <param name="originalVolume">原初音量</param>
    public SoundData(AudioSource audioSource, SoundType soundType, float originalVolume)
    {
        this._audioSource = audioSource;
        this._soundType = soundType;
        this._originalVolume = originalVolume;
    }
    /// <summary>音效播放源</summary>
    public AudioSource AudioSource
    {
        get { return _audioSource; }
    }
    /// <summary>音效类型</summary>
    public SoundType SoundType
    {
        get { return _soundType; }
    }
    /// <summary>原初音量</summary>
    public float OriginalVolume
    {
        get { return _originalVolume; }
    }
}
