/*
 * Base of panels that already exist inside a parent panel's prefab. BindSubDialog must be called
 * with that object before Show or Hide. Unlike BaseDialog, showing and hiding only switch raycast
 * blocking and never change alpha. Show and Hide are not virtual; subclasses use the hooks
 * instead.
 */
using UnityEngine;

/// <summary>
/// 子面板基类，绑定在父面板预设中的节点上
/// Show：CanvasShowLogic -> AfterShow；Hide：CanvasHideLogic -> RecycleCom -> AfterHide
/// </summary>
public class BaseSubDialog
{
    protected GameObject _panelGo;
    protected CanvasGroup _canvasGroup;
    private bool _isVisble;

    public Transform PanelTran { get { return _panelGo.transform; } }
    public bool IsVisble { get { return _isVisble; } }

    /// <summary>
    /// 绑定子面板节点，隐藏并初始化
    /// </summary>
    public virtual void BindSubDialog(GameObject panelGo)
    {
        _panelGo = panelGo;
        _canvasGroup = _panelGo.GetComponent<CanvasGroup>();
        // The sub-panel starts hidden, so the first Show passes the visibility guard.
        _panelGo.SetActive(false);
        _isVisble = false;
        Init();
    }

    public virtual void Init()
    {
    }

    public void Show()
    {
        if (_isVisble)
        {
            return;
        }
        _isVisble = true;
        _panelGo.SetActive(true);
        CanvasShowLogic();
        AfterShow();
    }

    public void Hide()
    {
        if (!_isVisble)
        {
            return;
        }
        _isVisble = false;
        CanvasHideLogic();
        _panelGo.SetActive(false);
        RecycleCom();
        AfterHide();
    }

    public virtual void CanvasShowLogic()
    {
        // Only blocksRaycasts changes here; the CanvasGroup's alpha keeps whatever value it had.
        _canvasGroup.blocksRaycasts = true;
    }

    public virtual void CanvasHideLogic()
    {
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

    public virtual void RecycleCom()
    {
    }
}
