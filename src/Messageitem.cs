/*
 * Shows a message bar that plays its clip once and then hides itself. This makes it reusable,
 * since IsCanUse is true exactly while it is hidden. Init must run before ShowMessageByAnim,
 * because it finds the Text and the Animation and binds OnAnimEnd to the clip.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 消息条：播放消息动画，动画结束后隐藏并可再次使用
/// </summary>
public class Messageitem : BaseComponet
{
    private const string ANIM_NAME_MESSAGE = "UI_MessageItem";

    private Text _txtMessage;
    private Animation _anim;

    public Messageitem(UIComType type, Transform father)
        : base(type, father)
    {
    }

    public bool IsCanUse { get { return !IsVisble; } }

    public override void Init()
    {
        base.Init();
        _txtMessage = ComTran.Find("TxtMessage").GetComponent<Text>();
        _anim = ComGo.GetComponent<Animation>();
        // Registers OnAnimEnd at the 1f mark of the message clip. This event is what hides the bar
        // and frees it for reuse.
        AnimationEventLoader.BuildBind(_anim).AddAnimationEvent(_anim.GetClip(ANIM_NAME_MESSAGE), 1f, OnAnimEnd);
    }

    public void ShowMessageByAnim(string message)
    {
        _txtMessage.text = message;
        // The bar is made visible before the clip plays. It stays in use until the animation event
        // fires.
        SetVisble(true);
        _anim.Play(ANIM_NAME_MESSAGE);
    }

    private void OnAnimEnd()
    {
        SetVisble(false);
    }
}
