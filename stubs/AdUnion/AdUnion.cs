// Stands in for the ad plug-in (Adunion4Unity, AdVedioCallBack, namespace AdUnionPlugin): no ads here.
// Full-screen ads and icons only log; a rewarded video counts as watched on the next frame and runs the callback the game set.
using System;
using System.Collections;
using UnityEngine;

public class Adunion4Unity
{
    private static Adunion4Unity _instance;
    public static Adunion4Unity Instance { get { return _instance ?? (_instance = new Adunion4Unity()); } }

    // the icon showing, empty when none
    public string curIconName = string.Empty;

    public void ShowFullScreenAd(string id) { Debug.Log("AdUnion: full-screen ad " + id); }

    public void ShowVideoAd(string id)
    {
        Debug.Log("AdUnion: video ad " + id);
        AdUnionPlugin.VideoPlayer.PlayNextFrame(AdVedioCallBack.Instance.OnVideoWatched);
    }

    public void HiddenVideoIcon() { ShowIcon(string.Empty); }
    public void ShowGetGiftIcon() { ShowIcon("gift"); }
    public void showGetMoneyIcon() { ShowIcon("money"); }

    private void ShowIcon(string name)
    {
        curIconName = name;
        Debug.Log("AdUnion: icon '" + name + "'");
    }
}

public class AdVedioCallBack
{
    private static AdVedioCallBack _instance;
    public static AdVedioCallBack Instance { get { return _instance ?? (_instance = new AdVedioCallBack()); } }

    private Action _callback;

    public void SetCallback(Action callback) { _callback = callback; }

    public void showDelayMainIcon() { Debug.Log("AdUnion: main icon after a delay"); }
    public void showDelayOver() { Debug.Log("AdUnion: delayed icon over"); }
    public void stratPauseTimer() { Debug.Log("AdUnion: pause timer started"); }
    public void stopPauseTimer() { Debug.Log("AdUnion: pause timer stopped"); }

    internal void OnVideoWatched()
    {
        Debug.Log("AdUnion: video watched");
        if (_callback != null) _callback();
    }
}

namespace AdUnionPlugin
{
    // Plays the stand-in's videos on the engine's frame loop.
    internal class VideoPlayer : MonoBehaviour
    {
        private static VideoPlayer _player;

        internal static void PlayNextFrame(Action watched)
        {
            if (_player == null)
            {
                GameObject go = new GameObject("(AdUnion)VideoPlayer");
                DontDestroyOnLoad(go);
                _player = go.AddComponent<VideoPlayer>();
            }
            _player.StartCoroutine(Play(watched));
        }

        private static IEnumerator Play(Action watched)
        {
            yield return null;
            watched();
        }
    }
}
