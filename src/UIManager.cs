/*
 * Keeps one UIManager object that survives scene loads. It creates the canvas and the event system
 * the first time CanvasTran is read, and keeps a registry of dialogs by type. UIContent is
 * initialized when the instance is created, so its paths are available before any canvas is built.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// UI管理者：创建画布与事件系统（跨场景保留），由UIContent创建并登记所有面板
/// </summary>
public class UIManager : MonoBehaviour
{
    private static UIManager _instance = null;
    private static readonly object _lock = new object();

    private Transform _canvasTran;
    private Dictionary<UIDialogType, IBaseDialog> _dicDialogs = new Dictionary<UIDialogType, IBaseDialog>();

    public static UIManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        GameObject go = new GameObject("UIManager");
                        // Keeps the manager, and the canvas created under it, across scene
                        // changes.
                        DontDestroyOnLoad(go);
                        _instance = go.AddComponent<UIManager>();
                        _instance.Init();
                    }
                }
            }
            return _instance;
        }
    }

    public Dictionary<UIDialogType, IBaseDialog> DicDialogs { get { return _dicDialogs; } }

    /// <summary>
    /// 面板的父节点（画布），首次使用时按UIContent的路径创建画布与事件系统
    /// </summary>
    public Transform CanvasTran
    {
        get
        {
            if (_canvasTran == null)
            {
                // The canvas and the event system are created under this object, so they survive
                // scene loads with it. Both are made only on the first access.
                GameObject canvasGo = Instantiate(Resources.Load<GameObject>(UIContent.Instance.CanvasPath), transform);
                _canvasTran = canvasGo.GetComponent<Canvas>().transform;
                Instantiate(Resources.Load<GameObject>(UIContent.Instance.EventSystemPath), transform);
            }
            return _canvasTran;
        }
    }

    private void Init()
    {
        UIContent.Instance.Init();
    }

    public void AddDialogToDic(IBaseDialog dialog)
    {
        // The indexer replaces any dialog already registered for that type instead of throwing.
        _dicDialogs[dialog.DialogType] = dialog;
    }

    public void HideAllDialog()
    {
        foreach (IBaseDialog dialog in _dicDialogs.Values)
        {
            // Hide must not register or remove dialogs, because that would change the dictionary
            // during the loop.
            dialog.Hide();
        }
    }
}
