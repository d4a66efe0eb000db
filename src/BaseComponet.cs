/*
 * Base of UI widgets. The constructor loads the prefab at UIContent's path for the component type,
 * instantiates it under the given parent, hides it and only then calls the virtual Init, so
 * subclasses can set up against an existing object. Recycle destroys the object, so a recycled
 * component cannot be shown again.
 */
using UnityEngine;

/// <summary>
/// UI组件基类：按UIContent的组件路径实例化预设到父节点下，初始为隐藏
/// </summary>
public class BaseComponet : IBaseComponet
{
    private UIComType _comType;
    private GameObject _comGo;
    private Transform _comTran;
    private bool _isVisble;

    public BaseComponet(UIComType comType, Transform father)
    {
        _comType = comType;
        GameObject prefab = Resources.Load<GameObject>(UIContent.Instance.GetComPath(comType));
        _comGo = Object.Instantiate(prefab, father);
        _comTran = _comGo.transform;
        // Hiding comes before Init, so a subclass's Init runs on an inactive object.
        SetVisble(false);
        Init();
    }

    public bool IsVisble { get { return _isVisble; } }
    public UIComType ComType { get { return _comType; } }
    public GameObject ComGo { get { return _comGo; } }
    public Transform ComTran { get { return _comTran; } }

    public virtual void Init()
    {
    }

    public virtual void SetCom()
    {
    }

    /// <summary>
    /// 回收：隐藏并销毁组件对象
    /// </summary>
    public virtual void Recycle()
    {
        SetVisble(false);
        Object.Destroy(_comGo);
    }

    public void SetVisble(bool isVisble)
    {
        _isVisble = isVisble;
        _comGo.SetActive(isVisble);
    }
}
