/*
 * Keeps the sounds ordered by one GameObject, keyed by sound id, and plays, stops, scales and
 * mutes them. SoundManager loads each ordered sound into a SoundData for this loader. The loader
 * registers with the manager when BuildBind adds it and recycles itself by its code when
 * destroyed. Calls for ids that were never ordered do nothing, except GetAudioSource, which
 * throws.
 */
using UnityEngine;
using System.Collections.Generic;
using System;

public class SoundLoader : MonoBehaviour, ISoundLoader
{
    /// <summary>
    /// Set through InitCode and passed to RecycleSoundLoader in OnDestroy.
    /// </summary>
    private int _code; //唯一序号
    /// <summary>Key为音效id Value为音效数据</summary>
    private Dictionary<int, SoundData> _dicSoundDatas = new Dictionary<int, SoundData>();

    /// <summary>创建和绑定SoundLoader</summary>
    public static SoundLoader BuildBind(GameObject root)
    {
        // Returns an existing loader, so repeated BuildBind calls on one object neither add a
        // second component nor register it again.
        SoundLoader soundLoader = root.GetComponent<SoundLoader>();
        if (soundLoader != null)
        {
            return soundLoader;
        }
        soundLoader = root.AddComponent<SoundLoader>();
        SoundManager.Instance.RegisterSoundLoader(soundLoader);
        return soundLoader;
    }

    //==========================接口实现================================
    //唯一编码
    public int Code
    {
        get { return _code; }
    }
    //初始化Code
    public void InitCode(int code)
    {
        this._code = code;
    }
    //==========================接口实现================================

    /// <summary>预订声音资源 </summary>
    public void OrderSound(int id)
    {
        // A repeated id is ignored, so LoadSound runs at most once per id on this loader.
        if (_dicSoundDatas.ContainsKey(id))
        { //如果已经预定过了
            return;
        }

        SoundData soundData = SoundManager.Instance.LoadSound(id, this);
        _dicSoundDatas.Add(id, soundData);
    }

    /// <summary>播放音效 </summary>
    /// <param name="id">音效id</param>
    /// <param name="delay">延时播放时间</param>
    public void Play(int id, float delay = 0)
    {
        if (_dicSoundDatas.ContainsKey(id))
        {
            _dicSoundDatas[id].AudioSource.PlayDelayed(delay);
        }
    }

    /// <summary>停止音效 </summary>
    public void Stop(int id)
    {
        if (_dicSoundDatas.ContainsKey(id))
        {
            _dicSoundDatas[id].AudioSource.Stop();
        }
    }

    /// <summary>设置音效音量 </summary>
    public void SetVolume(int id, float percent)
    {
        if (_dicSoundDatas.ContainsKey(id))
        {
            // percent is a fraction of the original volume, for example 0.5 with an original 0.6
            // sets 0.3.
            _dicSoundDatas[id].AudioSource.volume = percent * _dicSoundDatas[id].OriginalVolume;
        }
    }

    /// <summary>设置音效静音状态（针对SoundType.Sound类型） </summary>
    public void SetSoundMute(bool isMute)
    {
        foreach (SoundData soundData in _dicSoundDatas.Values)
        {
            // Only Sound-type entries change; Music entries keep their mute state, which
            // SetMusicMute controls.
            if (soundData.SoundType == SoundType.Sound)
            {
                soundData.AudioSource.mute = isMute;
            }
        }
    }

    /// <summary>设置音乐静音状态（针对SoundType.Music类型） </summary>
    public void SetMusicMute(bool isMute)
    {
        foreach (SoundData soundData in _dicSoundDatas.Values)
        {
            if (soundData.SoundType == SoundType.Music)
            {
                soundData.AudioSource.mute = isMute;
            }
        }
    }

    /// <summary>获取预定的音效播放源</summary>
    public AudioSource GetAudioSource(int id)
    {
        if (_dicSoundDatas.ContainsKey(id))
        {
            return _dicSoundDatas[id].AudioSource;
        }
        // Throws rather than returning null, so callers such as BattleSounds.Update depend on the
        // id having been ordered first.
        throw new System.Exception("音效数据中找不到id:" + id + "的条目");
    }

    private void OnDestroy()
    {
        //把自身从声音管理器中回收
        SoundManager.Instance.RecycleSoundLoader(this._code);
    }
}
