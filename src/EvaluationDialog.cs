/*
 * Presents a rating request dialog that grants money once after the player opens the store rating
 * page and comes back. Pressing the rating button opens the page, clears _hasAward and starts a
 * focus watcher on the panel. OnAppFocus takes a loss of focus to mean the page has opened and the
 * next regain of focus to mean the player has returned; at that point it grants the award if it
 * has not been claimed yet, stops watching and hides the dialog. The close and no-thanks buttons
 * only play the out animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class EvaluationDialog : BaseDialog<EvaluationDialog>
{
    public delegate void OnGetEvaluationAwardHandle();
    public event OnGetEvaluationAwardHandle OnGetEvaluationAwardEvent;

    private const string ANIM_DIALOG_IN = "UI_BonusDialog_In";
    private const string ANIM_DIALOG_OUT = "UI_BonusDialog_Out";
    private const string ANIM_TWINKLE = "UI_BonusDialog_Twinkle";

    private Button _btnClose;
    private MultiImageButton _btnNoThank;
    private MultiImageButton _btnRating;

    private Text _txtDes;
    private Text _txtBtnNoThank;
    private Text _txtBtnRating;
    private Text _txtTitle;

    private Animation _anim;
    private CheckAppliactionFocus _checkAppliactionFocus;//检测应用是否获得焦点
    private bool _hasAward;//应用失去焦点时置为true，说明已打开评分页面

    public override void Init()
    {
        Debug.Log("+++ EvaluationDialog.Init");
    }

    /// <summary>
    /// _anim is checked before stopping, so hiding still works when no Animation has been assigned.
    /// </summary>
    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();
        if (_anim)
        {
            _anim.Stop();
        }
    }

    public override void AfterShow()
    {
    }

    public override void AfterHide()
    {
        base.AfterHide();
    }

    #region 窗口动画
    public void PlayAnimIn()
    {
        Show(true);
        _anim.Play(ANIM_DIALOG_IN);
    }

    private void OnAnimInEnd()
    {
        _anim.Play(ANIM_TWINKLE);
    }

    public void PlayAnimOut()
    {
        _anim.Play(ANIM_DIALOG_OUT);
    }

    private void OnAnimOutEnd()
    {
        Hide();
    }
    #endregion

    #region 按钮点击
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnClose)
        {
            PlayAnimOut();
        }
        else if (btn == _btnNoThank)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            PlayAnimOut();
        }
        else if (btn == _btnRating)
        {
            //点击进入评分页面
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            AlneNorAdManager.Instance.ShowGoogleEvaluatePage();
            // The flag is cleared before watching starts, so a value left from an earlier attempt
            // cannot grant the award on the first focus event.
            _hasAward = false;
            OpenCheckRating();//点击button展示游戏评分窗口后，打开检测评分窗口操作
        }
    }

    /// <summary>
    /// 打开检测评分窗口
    /// </summary>
    private void OpenCheckRating()
    {
        // The focus watcher is created on first use and reused on later attempts.
        if (_checkAppliactionFocus == null)
        {
            _checkAppliactionFocus = CheckAppliactionFocus.BuildBind(PanelGo);
        }
        _checkAppliactionFocus.OpeFocusCheck(OnAppFocus);
    }

    /// <summary>
    /// 关闭检测评分窗口
    /// </summary>
    private void CloseCheckRating()
    {
        if (_checkAppliactionFocus != null)
        {
            _checkAppliactionFocus.CloseFocusCheck();
        }
    }

    /// <summary>
    /// 状态改变，改变后可能直接进入评分页面，这时就没必要检测了
    /// 也有可能是直接点击退出了评分页面，这种情况下需要再次返回重新进入检测
    /// </summary>
    /// <param name="hasFocus"></param>
    private void OnAppFocus(bool hasFocus)
    {
        //失去焦点说明已进入评分页面
        if (!hasFocus)
        {
            _hasAward = true;
        }

        //如果点击进入评分页面，然后退出评分页面:
        if (hasFocus && _hasAward)
        {
            //周期内没有领取奖励
            if (!PlayerPrefsTools.HaveGetEvaluationAward)
            {
                // This runs only on the first regain of focus after a loss; the PlayerPrefs check
                // prevents a second award, but the dialog still closes either way.
                GetEvaluationAward();
            }
            CloseCheckRating();
            Hide();
        }
    }

    //获取金币
    public void GetEvaluationAward()
    {
        // This method does not check HaveGetEvaluationAward itself; OnAppFocus checks it before
        // calling, so any other caller must do the same to avoid paying twice.
        SaveDataManager.Instance.AddMoney(GameConfig.EVALUTION_AWARD_MONEY);

        BaseDialog<TipsDialog>.Instance.ShowGetItemTips(UtilsTools.MoneyIconPath, UtilsTools.ItemMoneyName, GameConfig.EVALUTION_AWARD_MONEY);
        // The flag is saved after the money is added and the tip is shown, and before listeners
        // are notified.
        PlayerPrefsTools.SetHaveGetEvaluationAward(true);

        if (OnGetEvaluationAwardEvent != null)
        {
            OnGetEvaluationAwardEvent();
        }
    }

    /// <summary>
    /// These single-button wrappers route into OnBtnClick, which chooses the action by comparing
    /// the button against each field.
    /// </summary>
    private void OnBtnCloseClick()
    {
        OnBtnClick(_btnClose);
    }

    private void OnBtnNoThankClick()
    {
        OnBtnClick(_btnNoThank);
    }

    private void OnBtnRatingClick()
    {
        OnBtnClick(_btnRating);
    }
    #endregion
}
