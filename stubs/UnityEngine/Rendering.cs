// Stands in for the Unity engine's renderer side: cameras, textures, sprites, materials, renderers,
// particle systems and layers. Nothing is drawn; each member keeps its value.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public int cullingMask = -1;
        public RenderTexture targetTexture;
    }

    public class Texture : Object { }
    public class Texture2D : Texture { }
    public enum RenderTextureFormat { ARGB32 = 0, Depth = 1 }
    public enum RenderTextureReadWrite { Default = 0, Linear = 1, sRGB = 2 }
    public class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth, RenderTextureFormat format, RenderTextureReadWrite readWrite) { }
    }
    public class Sprite : Object { }
    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material material = new Material();
    }
    public class MeshRenderer : Renderer { }
    public class SkinnedMeshRenderer : Renderer { }

    public class ParticleSystem : Component
    {
        public struct MainModule
        {
            internal ParticleSystem system;
            public bool loop { get { return system._loop; } set { system._loop = value; } }
        }
        bool _loop = true, _playing = true;
        /// <summary>
        /// Each system lasts one second once played, a fixed value, unlike Unity, where the
        /// duration is set on the main module.
        /// </summary>
        float _duration = 1f, _startAt;
        public MainModule main { get { return new MainModule { system = this }; } }
        public bool isPlaying { get { return _playing && (_loop || Time.time < _startAt + _duration); } }
        public bool isStopped { get { return !isPlaying; } }
        public void Play() { _playing = true; _startAt = Time.time; }
        public void Stop() { _playing = false; }
    }

    public static class LayerMask
    {
        static List<string> _names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        // Built-in layers keep their numbers; the project's own layers get the next free ones.
        public static int NameToLayer(string layerName)
        {
            int i = _names.IndexOf(layerName);
            if (i >= 0) return i;
            // A name that no layer has gets a new number here, where Unity returns -1.
            _names.Add(layerName);
            return _names.Count - 1;
        }
    }
}
