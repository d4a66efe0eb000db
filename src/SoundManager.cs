/*
 * Builds the AudioSources the SoundLoaders order, from rows of the Sounds table, and keeps every
 * registered loader muted or not as the sound and music switches in PlayerPrefsTools say: a switch
 * change reaches the loaders' sounds or music at once.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 声音管理器
/// </summary>
public class SoundManager {
    /// <summary>
    /// Created on first access. Its private constructor subscribes to the switch events, and that
    /// happens only once.
    /// </summary>
    private static SoundManager _instance = null;
    private static readonly object _lock = new object();

    public static SoundManager Instance {
        get {
            if ( _instance == null ) {
                lock ( _lock ) {
                    if ( _instance == null ) {
                        _instance = new SoundManager();
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Pre-increment makes the first code 1. Codes are never reused after a recycle.
    /// </summary>
    private int _nextCode = 0;
    /// <summary>Key为SoundLoader的唯一编号</summary>
    private Dictionary<int, SoundLoader> _dicSoundLoaders = new Dictionary<int, SoundLoader>();

    private SoundManager() {
        PlayerPrefsTools.ChangeSoundSwitchEvent += OnSoundSwitchChange;
        PlayerPrefsTools.ChangeMusicSwitchEvent += OnMusicSwitchChange;
    }

    public bool SoundIsOn { get { return PlayerPrefsTools.SoundSwitchIsOn; } }

    public bool MusicIsOn { get { return PlayerPrefsTools.MusicSwitchIsOn; } }

    public void RegisterSoundLoader( SoundLoader soundLoader ) {
        // The code is set before Add, because Add uses soundLoader.Code as the key.
        soundLoader.InitCode( ++_nextCode );
        _dicSoundLoaders.Add( soundLoader.Code, soundLoader );
    }

    public void RecycleSoundLoader( int code ) {
        // An unknown code is ignored. A removed loader no longer gets mute updates.
        _dicSoundLoaders.Remove( code );
    }

    /// <summary>在SoundLoader的物体上创建声音表id对应的播放源</summary>
    public SoundData LoadSound( int id, SoundLoader soundLoader ) {
        SoundContent content = ContentManager.Instance.FindContent<SoundContent>( id, ContentManager.Instance.DicSoundContents );
        // Each call adds a new AudioSource, so loading the same id twice gives two sources on the
        // same object.
        AudioSource audioSource = soundLoader.gameObject.AddComponent<AudioSource>();
        audioSource.clip = Resources.Load<AudioClip>( content.AudioPath );
        audioSource.playOnAwake = content.IsPlayAwake;
        audioSource.loop = content.IsLoop;
        audioSource.volume = content.Volume;
        // Music follows the music switch and all other types follow the sound switch, so a new
        // source starts muted to match the current setting.
        audioSource.mute = content.SoundType == SoundType.Music ? !MusicIsOn : !SoundIsOn;
        return new SoundData( audioSource, content.SoundType, content.Volume );
    }

    private void OnSoundSwitchChange() {
        foreach ( SoundLoader soundLoader in _dicSoundLoaders.Values ) {
            // Passes the mute state, which is the opposite of the switch.
            soundLoader.SetSoundMute( !SoundIsOn );
        }
    }

    private void OnMusicSwitchChange() {
        foreach ( SoundLoader soundLoader in _dicSoundLoaders.Values ) {
            soundLoader.SetMusicMute( !MusicIsOn );
        }
    }
}
