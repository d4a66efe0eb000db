/*
 * Checks that the sound and music switches in PlayerPrefsTools mute and unmute AudioSources that
 * are already playing, at once. The sources are the click sound from UISounds' loader and the
 * looping main-menu music. Music is switched off before the engine reset, so its source starts
 * muted. Flipping each switch then changes mute straight away, and SoundManager reports SoundIsOn
 * false while sound is off.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class SoundTests
{
    [Fact]
    public void SwitchesMuteAndUnmuteTheRegisteredLoadersAtOnce()
    {
        PlayerPrefsTools.SetSoundSwitch(true);
        PlayerPrefsTools.SetMusicSwitch(false);
        EngineHost.Reset();
        BattleSounds.Instance.Build();
        UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
        MainMenuSounds.Instance.PlayBGMMainMenu();
        AudioSource click = UISounds.Instance.GetComponent<SoundLoader>().GetAudioSource(1001001);
        AudioSource bgm = MainMenuSounds.Instance.GetComponent<SoundLoader>().GetAudioSource(2001001);
        Assert.True(click.isPlaying && bgm.isPlaying && bgm.loop);
        // music was off before its loader was built
        Assert.Equal(new[] { false, true }, new[] { click.mute, bgm.mute });
        PlayerPrefsTools.SetMusicSwitch(true);
        PlayerPrefsTools.SetSoundSwitch(false);
        Assert.Equal(new[] { true, false }, new[] { click.mute, bgm.mute });
        Assert.False(SoundManager.Instance.SoundIsOn);
        PlayerPrefsTools.SetSoundSwitch(true);
        Assert.False(click.mute);
    }
}
