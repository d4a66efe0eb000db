// Stands in for the Unity engine's audio: AudioSource and AudioClip keep their state and make no sound.
namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length { get { return 1f; } }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool mute, loop, playOnAwake = true;
        bool _playing;
        float _startAt;

        // Playing from Play (or a delayed play) until the clip's length has passed, or until stopped.
        public bool isPlaying { get { return _playing && clip != null && (loop || Time.unscaledTime < _startAt + clip.length); } }
        public void Play() { PlayDelayed(0); }
        public void PlayDelayed(float delay) { _playing = true; _startAt = Time.unscaledTime + delay; }
        public void Stop() { _playing = false; }
        public void Pause() { _playing = false; }
    }
}
