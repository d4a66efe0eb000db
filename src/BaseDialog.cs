/*
 * Base of full-screen panels. The generic argument gives each panel subclass its own lazily
 * created instance. CreateDialog must run before Show or Hide, because both use the panel object
 * and its CanvasGroup. Show and Hide are guarded by a visibility flag so their hooks run once per
 * change. The optional fade-in runs each frame from UITimerManager's update event until alpha
 * reaches 1.
 */
using UnityEngine;

/// <summary>
/// 面板基类（单例），面板预设由UIContent的路径创建在画布下
/// Show：CanvasShowLogic -> AfterShow；Hide：CanvasHideLogic -> RecycleCom -> AfterHide
/// </summary>
public class BaseDialog<T> : IBaseDialog where T : BaseDialog<T>, new()
{
    private const float FADE_IN_TIME = 0.3f;                                //进场淡入时间

    /// <summary>
    /// A static field in a generic class exists once per closed type, so each dialog class gets its
    /// own instance.
    /// </summary>
    private static T _instance = null;
    private static readonly object _lock = new object();

    private UIDialogType _dialogType;
    private GameObject _panelGo;
    private bool _isVisble;
    protected CanvasGroup _canvasGroup;

    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        // Only the object is made here; the panel exists after CreateDialog is
                        // called.
                        _instance = new T();
                    }
                }
            }
            return _instance;
        }
    }

    public UIDialogType DialogType { get { return _dialogType; } }
    public bool IsVisble { get { return _isVisble; } }
    public GameObject PanelGo { get { return _panelGo; } }
    public Transform PanelTran { get { return _panelGo.transform; } }

    /// <summary>
    /// 创建面板：实例化预设到画布下，隐藏并初始化
    /// </summary>
    public void CreateDialog(UIDialogType dialogType)
    {
        _dialogType = dialogType;
        GameObject prefab = Resources.Load<GameObject>(UIContent.Instance.GetDialogPath(dialogType));
        _panelGo = Object.Instantiate(prefab, UIManager.Instance.CanvasTran);
        _panelGo.SetActive(false);
        // The prefab's root is expected to carry the CanvasGroup used by the show, hide and fade
        // logic.
        _canvasGroup = _panelGo.GetComponent<CanvasGroup>();
        _isVisble = false;
        Init();
    }

    public virtual void Init()
    {
    }

    public virtual void Show()
    {
        // When the panel is already visible, Show returns early and AfterShow does not run again.
        if (_isVisble)
        {
            return;
        }
        _isVisble = true;
        _panelGo.SetActive(true);
        CanvasShowLogic();
        AfterShow();
    }

    /// <summary>
    /// 显示并设置层级，needAnim 时面板淡入
    /// </summary>
    public void Show(bool isLast = true, int index = 0, bool needAnim = false)
    {
        // SetHierarchy and the fade still run when the panel was already visible. In that case
        // alpha drops to 0 and fades back in.
        Show();
        SetHierarchy(isLast, index);
        if (needAnim)
        {
            _canvasGroup.alpha = 0;
            // Removing the handler before adding it keeps FadeIn subscribed once, however often
            // Show is called.
            UITimerManager.Instance.UpdateDelegateEvent -= FadeIn;
            UITimerManager.Instance.UpdateDelegateEvent += FadeIn;
        }
    }

    public virtual void Hide()
    {
        if (!_isVisble)
        {
            return;
        }
        _isVisble = false;
        // The fade handler is removed first, so a panel hidden mid-fade stops changing alpha.
        UITimerManager.Instance.UpdateDelegateEvent -= FadeIn;
        CanvasHideLogic();
        _panelGo.SetActive(false);
        // RecycleCom runs after the panel is deactivated and before AfterHide.
        RecycleCom();
        AfterHide();
    }

    /// <summary>
    /// 设置层级：isLast 置顶，否则放到 index 处
    /// </summary>
    public virtual void SetHierarchy(bool isLast, int index = 0)
    {
        if (isLast)
        {
            PanelTran.SetAsLastSibling();
        }
        else
        {
            PanelTran.SetSiblingIndex(index);
        }
    }

    public virtual void CanvasShowLogic()
    {
        _canvasGroup.alpha = 1;
        _canvasGroup.blocksRaycasts = true;
    }

    public virtual void CanvasHideLogic()
    {
        _canvasGroup.alpha = 0;
        _canvasGroup.blocksRaycasts = false;
    }

    public virtual void AfterShow()
    {
    }

    public virtual void AfterHide()
    {
    }

    public virtual void Update()
    {
    }

    /// <summary>
    /// 回收面板上生成的UI组件
    /// </summary>
    public virtual void RecycleCom()
    {
    }

    private void FadeIn()
    {
        // Alpha rises by deltaTime / 0.3 each frame. At 60 fps that is about 0.056 per frame, so
        // alpha reaches 1 after about 18 frames; Clamp01 stops it at 1.
        _canvasGroup.alpha = Mathf.Clamp01(_canvasGroup.alpha + Time.deltaTime / FADE_IN_TIME);
        if (_canvasGroup.alpha >= 1)
        {
            UITimerManager.Instance.UpdateDelegateEvent -= FadeIn;
        }
    }
}
