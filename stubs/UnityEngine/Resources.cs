// Stands in for the Unity engine's Resources: assets are read from the Resources folder next to the program.
// A text file gives a TextAsset; any other file a blank placeholder of the asked type named after the file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace UnityEngine
{
    public class TextAsset : Object
    {
        public byte[] bytes { get; internal set; }
        public string text { get { return Encoding.UTF8.GetString(bytes); } }
    }

    public static class Resources
    {
        static readonly string[] TextExts = { ".txt", ".csv", ".json", ".bytes", ".xml", ".html", ".yaml" };
        static Dictionary<string, Object> _loaded = new Dictionary<string, Object>();
        static string Root { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        public static Object Load(string path) { return Load(path, typeof(Object)); }
        public static T Load<T>(string path) where T : Object { return (T)Load(path, typeof(T)); }
        public static Object Load(string path, Type systemTypeInstance)
        {
            string dir = Path.Combine(Root, Path.GetDirectoryName(path) ?? "");
            if (!Directory.Exists(dir)) return null;
            foreach (var f in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
                if (Path.GetFileNameWithoutExtension(f) == Path.GetFileName(path))
                {
                    var o = Make(f, systemTypeInstance);
                    if (o != null) return o;
                }
            return null;
        }
        public static T[] LoadAll<T>(string path) where T : Object
        {
            var l = new List<T>();
            string dir = Path.Combine(Root, path);
            if (Directory.Exists(dir))
                foreach (var f in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                {
                    var o = Make(f, typeof(T)) as T;
                    if (o != null) l.Add(o);
                }
            return l.ToArray();
        }

        // The asset a file gives for a type (the same object each time, as Unity loads an asset once).
        static Object Make(string file, Type type)
        {
            string ext = Path.GetExtension(file).ToLowerInvariant();
            if (ext == ".meta") return null;
            bool isText = Array.IndexOf(TextExts, ext) >= 0;
            if (type == typeof(Object))
                type = isText ? typeof(TextAsset) : ext == ".anim" ? typeof(AnimationClip) : ext == ".png" || ext == ".jpg" ? typeof(Texture2D)
                    : ext == ".mp3" || ext == ".wav" || ext == ".ogg" ? typeof(AudioClip) : ext == ".mat" ? typeof(Material) : typeof(GameObject);
            if (isText != (type == typeof(TextAsset)) || type.IsAbstract) return null;
            string key = file + "|" + type.FullName;
            Object o;
            if (_loaded.TryGetValue(key, out o) && o) return o;
            string name = Path.GetFileNameWithoutExtension(file);
            if (type == typeof(TextAsset)) o = new TextAsset { bytes = File.ReadAllBytes(file) };
            else if (type == typeof(GameObject) || typeof(Component).IsAssignableFrom(type))
            {
                // Any file that is not text, animation, image, audio or material, a prefab
                // included, gives a new empty placeholder named after the file, where Unity would
                // load the prefab with its saved children and components.
                var go = new GameObject(name, false) { placeholder = true };
                o = type == typeof(GameObject) ? (Object)go : go.GetComponent(type);
            }
            else o = (Object)Activator.CreateInstance(type, true);
            o.name = name;
            return _loaded[key] = o;
        }
    }
}
