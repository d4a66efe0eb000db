/*
 * Shows short notifications. Each message goes to the first pooled message item whose IsCanUse is
 * true, or to a new item created under MessageRoot when none is free.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using SceneMoudle;
using System.Collections.Generic;
public class InformDialog : BaseDialog<InformDialog>
{
    private Transform _messageItemRoot;
    private List<Messageitem> _listMessageItem = new List<Messageitem>();
    public override void Init()
    {
        base.Init();
        _messageItemRoot = PanelTran.Find("MessageRoot");
    }

    public override void AfterShow()
    {
        base.AfterShow();
    }
    public override void AfterHide()
    {
        base.AfterHide();
    }

    /// <summary>
    /// Recycles every pooled item and empties the list, so the next message creates new items.
    /// </summary>
    public override void RecycleCom()
    {
        base.RecycleCom();
        for (int i = 0; i < _listMessageItem.Count; i++)
        {
            _listMessageItem[i].Recycle();
        }
        _listMessageItem.Clear();
    }

    public void ShowInform(string message)
    {
        Show(true);
        for (int i = 0; i < _listMessageItem.Count; i++)
        {
            if (_listMessageItem[i].IsCanUse)
            {
                _listMessageItem[i].ShowMessageByAnim(message);
                return;
            }
        }
        // Only reached when no item is free; the new item joins the pool and can be reused once it
        // reports IsCanUse.
        Messageitem messageitem = new Messageitem(UIComType.MessageItem, _messageItemRoot);
        _listMessageItem.Add(messageitem);
        messageitem.SetVisble(true);
        messageitem.ShowMessageByAnim(message);
    }

}
