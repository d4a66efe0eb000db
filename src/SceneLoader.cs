/*
 * Wraps an async scene load so that the scene loads but does not activate until ShowScene is
 * called. Progress is rescaled so that the pause point counts as fully loaded.
 */
using UnityEngine;

/// <summary>
/// 场景异步加载器：加载完成后等待 ShowScene 才切换场景
/// </summary>
public class SceneLoader
{
    //未允许切换场景时，异步加载进度停在 0.9
    private const float LOAD_COMPLETE_PROGRESS = 0.9f;

    private AsyncOperation _asyncOperation;

    public SceneLoader(AsyncOperation asyncOperation)
    {
        _asyncOperation = asyncOperation;
        // While activation is blocked, Unity's progress stops at 0.9. This is why the constant is
        // 0.9.
        _asyncOperation.allowSceneActivation = false;
    }

    /// <summary>
    /// 加载进度 0~1
    /// </summary>
    public float CurProcess
    {
        get
        {
            // For example, a raw progress of 0.45 gives 0.5, and 0.9 gives 1.
            return Mathf.Clamp01(_asyncOperation.progress / LOAD_COMPLETE_PROGRESS);
        }
    }

    public bool IsLoadComplete
    {
        get
        {
            return _asyncOperation.progress >= LOAD_COMPLETE_PROGRESS;
        }
    }

    public void ShowScene()
    {
        // Until this is called, the loaded scene stays inactive.
        _asyncOperation.allowSceneActivation = true;
    }
}
