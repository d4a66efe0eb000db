/*
 * Provides one shared object that loads scenes by build index. A load can be immediate, or it can
 * run in the background and return a SceneLoader. The caller polls that SceneLoader's
 * IsLoadComplete or CurProcess and then calls ShowScene to switch. The name clashes with Unity's
 * own SceneManager, so the Unity calls are written with their full namespace.
 */
namespace SceneMoudle
{
    /// <summary>
    /// 场景管理者：按场景序号加载场景
    /// </summary>
    public class SceneManager
    {
        private static SceneManager _instance = null;
        private static readonly object _lock = new object();

        public static SceneManager Instance
        {
            get
            {
                // A double-checked lock ensures only one instance is created, even on the first
                // concurrent access.
                if (_instance == null)
                {
                    lock (_lock)
                    {
                        if (_instance == null)
                        {
                            _instance = new SceneManager();
                        }
                    }
                }
                return _instance;
            }
        }

        /// <summary>
        /// 直接加载场景
        /// </summary>
        public void LoadSceneByIndex(int sceneIndex)
        {
            // This is a blocking load, and it replaces the current scene.
            UnityEngine.SceneManagement.SceneManager.LoadScene(sceneIndex);
        }

        /// <summary>
        /// 不经过加载场景，后台异步加载，加载完后由 SceneLoader.ShowScene 切换
        /// </summary>
        public SceneLoader LoadSceneWithOutLoadingScene(int sceneIndex)
        {
            // The SceneLoader constructor blocks activation at once, so the scene never switches
            // before ShowScene.
            return new SceneLoader(UnityEngine.SceneManagement.SceneManager.LoadSceneAsync(sceneIndex));
        }
    }
}
