// Stands in for the Unity engine's scene loading (UnityEngine.SceneManagement) and AsyncOperation.
using System;

namespace UnityEngine
{
    public class AsyncOperation : YieldInstruction
    {
        internal int sceneIndex;
        internal bool immediate;
        public float progress { get; private set; }
        public bool isDone { get; private set; }
        public bool allowSceneActivation { get; set; } = true;

        // One frame of loading: progress climbs to 0.9, then the scene is made once activation is allowed.
        internal void Advance()
        {
            if (progress < 0.9f && !immediate) { progress = Math.Min(0.9f, progress + 0.3f); return; }
            if (!allowSceneActivation) return;
            EngineHost.LoadScene(sceneIndex);
            progress = 1f;
            isDone = true;
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        public static void LoadScene(int sceneBuildIndex)
        {
            EngineHost.Loads.Add(new AsyncOperation { sceneIndex = sceneBuildIndex, immediate = true });
        }
        public static AsyncOperation LoadSceneAsync(int sceneBuildIndex)
        {
            var op = new AsyncOperation { sceneIndex = sceneBuildIndex };
            EngineHost.Loads.Add(op);
            return op;
        }
    }
}
