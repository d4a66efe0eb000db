/*
 * Drives the in-match display. Once BindBoxerState supplies two BoxerState objects, a per-frame
 * Update turns each fighter's current-over-max health and stamina into bar fill amounts. Every
 * other effect reads those fills: background flashes below fixed thresholds, the stamina tint
 * running from white through orange to red, and a trailing bar that eases down after a loss.
 * AfterShow adds the frame callback and every helper's Update to the UI timer, and AfterHide
 * removes them, so nothing animates while the panel is hidden. In general matches the clock and
 * round label refresh every frame, while practice mode sets fixed texts once on show.
 */
using UnityEngine;
using UnityEngine.UI;

public class BattleDialog : BaseDialog<BattleDialog>
{
    #region data

    /// <summary>
    /// Clip names played on the panel's Animation component; they must match clip names on that
    /// component or Play does nothing.
    /// </summary>
    private const string ANIM_NAME_IN = "UI_Bettle_In";
    private const string ANIM_NAME_OUT = "UI_Bettle_Out";
    private const string ANIM_NAME_PRACTICE_IN = "UI_Bettle_PracticeIn";

    private const float IMG_FILLAMOUNT_LERP_TIME = 5f;
    /// <summary>
    /// Stamina colour bands by fill fraction: above 0.4 is white, from 0.4 down to just above 0.1
    /// blends from orange to red, and 0.1 or less is solid red.
    /// </summary>
    private const float STAMINA_MID_CRITICAL = 0.4f; // 临界值
    private const float STAMINA_LOW_CRITICAL = 0.1f; // 临界值


    /// <summary>
    /// Fill fraction at or below which the matching bar background starts flashing: health from 20%
    /// down, stamina from 10% down.
    /// </summary>
    private const float HP_FLASH_CRITICAL = 0.2f; // 临界值
    private const float STAMINA_FLASH_CRITICAL = 0.1f; // 临界值
    private const float FLASH_TIME = 0.2f; // 闪烁速度

    /// <summary>
    /// Seconds left at or below which the clock text flashes. The clock is truncated to whole
    /// seconds before the check, so 10.9 seconds counts as 10 and flashes.
    /// </summary>
    private const float COUNT_DOWN_TIME_FLASH_CRITICAL = 10; // 临界值

    /// <summary>
    /// Assigned only by BindBoxerState. While a state is null or destroyed, Update skips that
    /// fighter's bars entirely.
    /// </summary>
    private BoxerState _blueState;
    private BoxerState _redState;
        
    private string _blueName;
    private string _redName;

    private Button _btnPause;
    private Animation _anim;

    /// <summary>
    /// For each fighter, the plain image shows the live value, the Lerp image behind it is the
    /// trailing bar, and the Bg image is the one that flashes.
    /// </summary>
    private Image _imgBlueHp;
    private Image _imgBlueStamina;
    private Image _imgBlueStaminaLerp;
    private Image _imgBlueHpLerp;

    private Image _imgRedHp;
    private Image _imgRedStamina;
    private Image _imgRedStaminaLerp;
    private Image _imgRedHpLerp;

    private Image _imgBlueHpBg;
    private Image _imgBlueStaminaBg;

    private Image _imgRedHpBg;
    private Image _imgRedStaminaBg;

    private FlashImg _blueFlashImgHp; // 闪烁componet
    private FlashImg _blueFlashImgStamina;

    private FlashImg _redFlashImgHp;
    private FlashImg _redFlashImgStamina;

    private FillAmountLerpImg _blueFillAmountLerpImgHp;
    private FillAmountLerpImg _blueFillAmountLerpImgStamina;

    private FillAmountLerpImg _redFillAmountLerpImgHp;
    private FillAmountLerpImg _redFillAmountLerpImgStamina;


    private Text _txtCountDown;
    private FlashTxt _countDownFlash;

    private Text _txtRound;


    /// <summary>
    /// Stamina tints for the high, middle and low bands, written as 0–255 channel values scaled to
    /// Unity's 0–1 range.
    /// </summary>
    private Color _staminaColorHei = Color.white;
    private Color _staminaColoMid = new Color(255 / 255f, 111 / 255f, 0 / 255f, 255 / 255f);
    private Color _staminaColorLow = new Color(221 / 255f, 0 / 255f, 0 / 255f, 255 / 255f);

    #endregion

    #region CORE

    /// <summary>
    /// Looks up every widget by a fixed child path under the panel. If a child in the prefab is
    /// renamed, Find returns null and the GetComponent call throws. Flash helpers wrap the
    /// background images, lerp helpers wrap the trailing images.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _btnPause = PanelTran.Find("Btn_Pause").GetComponent<Button>();
        _imgBlueHp = PanelTran.Find("PlayerInfo/Img_Hp").GetComponent<Image>();
        _imgBlueStamina = PanelTran.Find("PlayerInfo/Img_Stamina").GetComponent<Image>();
        _imgBlueHpLerp = PanelTran.Find("PlayerInfo/Img_HpLerp").GetComponent<Image>();
        _imgBlueStaminaLerp = PanelTran.Find("PlayerInfo/Img_StaminaLerp").GetComponent<Image>();
        _imgBlueHpBg = PanelTran.Find("PlayerInfo/Img_HpBg").GetComponent<Image>();
        _imgBlueStaminaBg = PanelTran.Find("PlayerInfo/Img_StaminaBg").GetComponent<Image>();
        _imgRedHp = PanelTran.Find("EnemyInfo/Img_Hp").GetComponent<Image>();
        _imgRedStamina = PanelTran.Find("EnemyInfo/Img_Stamina").GetComponent<Image>();
        _imgRedHpLerp = PanelTran.Find("EnemyInfo/Img_HpLerp").GetComponent<Image>();
        _imgRedStaminaLerp = PanelTran.Find("EnemyInfo/Img_StaminaLerp").GetComponent<Image>();
        _imgRedHpBg = PanelTran.Find("EnemyInfo/Img_HpBg").GetComponent<Image>();
        _imgRedStaminaBg = PanelTran.Find("EnemyInfo/Img_StaminaBg").GetComponent<Image>();

        // FlashImg init
        _blueFlashImgHp = new FlashImg(_imgBlueHpBg, Color.white, Color.red, FLASH_TIME);
        _blueFlashImgStamina = new FlashImg(_imgBlueStaminaBg, Color.white, Color.red, FLASH_TIME);
        _redFlashImgHp = new FlashImg(_imgRedHpBg, Color.white, Color.red, FLASH_TIME);
        _redFlashImgStamina = new FlashImg(_imgRedStaminaBg, Color.white, Color.red, FLASH_TIME);

        // FillAmountLerpImg
        _blueFillAmountLerpImgHp = new FillAmountLerpImg(_imgBlueHpLerp, IMG_FILLAMOUNT_LERP_TIME, true);
        _blueFillAmountLerpImgStamina = new FillAmountLerpImg(_imgBlueStaminaLerp, IMG_FILLAMOUNT_LERP_TIME, false);
        _redFillAmountLerpImgHp = new FillAmountLerpImg(_imgRedHpLerp, IMG_FILLAMOUNT_LERP_TIME, true);
        _redFillAmountLerpImgStamina = new FillAmountLerpImg(_imgRedStaminaLerp, IMG_FILLAMOUNT_LERP_TIME, false);

        // count down init
        _txtCountDown = PanelTran.Find("Center/Txt_Time").GetComponent<Text>();
        _countDownFlash = new FlashTxt(_txtCountDown, Color.white, Color.red, FLASH_TIME);

        // round number
        _txtRound = PanelTran.Find("Center/Txt_Round").GetComponent<Text>();

        // get animation
        _anim = PanelTran.GetComponent<Animation>();

        // The pause button routes through OnBtnClick, which dispatches by button reference.
        _btnPause.onClick.AddListener(() =>
        {
            OnBtnClick(_btnPause);
        });
    }

    /// <summary>
    /// Replaces the base show behaviour. The panel takes input at once but starts at alpha zero,
    /// and nothing in this class raises the alpha again.
    /// </summary>
    public override void CanvasShowLogic()
    {
        _canvasGroup.blocksRaycasts = true;
        _canvasGroup.alpha = 0;
    }

    /// <summary>
    /// Stops any playing clip so a half-finished entrance or exit animation does not carry on while
    /// the panel is hidden.
    /// </summary>
    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();

        if (_anim)
        {
            _anim.Stop();
        }
    }

    /// <summary>
    /// Subscriptions to the shared UI timer. AfterHide must remove each one. Showing twice without
    /// a hide in between would add each handler twice, and every bar would then update twice per
    /// tick.
    /// </summary>
    public override void AfterShow()
    {
        base.AfterShow();
        // 这个地方需要添加控件的更新
        UITimerManager.Instance.UpdateDelegateEvent += Update;
        UITimerManager.Instance.UpdateDelegateEvent += _blueFlashImgHp.Update;
        UITimerManager.Instance.UpdateDelegateEvent += _blueFlashImgStamina.Update;
        UITimerManager.Instance.UpdateDelegateEvent += _redFlashImgHp.Update;
        UITimerManager.Instance.UpdateDelegateEvent += _redFlashImgStamina.Update;
        UITimerManager.Instance.UpdateDelegateEvent += _blueFillAmountLerpImgHp.Update;
        UITimerManager.Instance.UpdateDelegateEvent += _blueFillAmountLerpImgStamina.Update;
        UITimerManager.Instance.UpdateDelegateEvent += _redFillAmountLerpImgHp.Update;
        UITimerManager.Instance.UpdateDelegateEvent += _redFillAmountLerpImgStamina.Update;
        UITimerManager.Instance.UpdateDelegateEvent += _countDownFlash.Update;

        // Practice mode writes the clock and round texts only here, because Update's Practice case
        // leaves both untouched.
        if (CompetitionManager.Instance.CompetionType == CompetitionType.Practice)
        {
            _txtCountDown.text = LanguageManager.Instance.GetValue(1003002);
            _txtRound.text = LanguageManager.Instance.GetValue(1003003);
        }
    }

    /// <summary>
    /// Removes exactly the handlers added in AfterShow. Removing a handler that was never added is
    /// a no-op for C# delegates.
    /// </summary>
    public override void AfterHide()
    {
        base.AfterHide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
        UITimerManager.Instance.UpdateDelegateEvent -= _blueFlashImgHp.Update;
        UITimerManager.Instance.UpdateDelegateEvent -= _blueFlashImgStamina.Update;
        UITimerManager.Instance.UpdateDelegateEvent -= _redFlashImgHp.Update;
        UITimerManager.Instance.UpdateDelegateEvent -= _redFlashImgStamina.Update;
        UITimerManager.Instance.UpdateDelegateEvent -= _blueFillAmountLerpImgHp.Update;
        UITimerManager.Instance.UpdateDelegateEvent -= _blueFillAmountLerpImgStamina.Update;
        UITimerManager.Instance.UpdateDelegateEvent -= _redFillAmountLerpImgHp.Update;
        UITimerManager.Instance.UpdateDelegateEvent -= _redFillAmountLerpImgStamina.Update;
        UITimerManager.Instance.UpdateDelegateEvent -= _countDownFlash.Update;
    }

    /// <summary>
    /// Fills are written first because the flash, colour and trailing-bar steps all read
    /// fillAmount. If that order were swapped, those steps would react to the previous frame's
    /// values.
    /// </summary>
    public override void Update()
    {
        base.Update();

        if (_blueState)
        {
            _imgBlueHp.fillAmount = _blueState.CurHp / _blueState.Hp;
            _imgBlueStamina.fillAmount = _blueState.CurStamina / _blueState.Stamina;
            FlashLogic(_imgBlueHp, _blueFlashImgHp, HP_FLASH_CRITICAL);
            FlashLogic(_imgBlueStamina, _blueFlashImgStamina, STAMINA_FLASH_CRITICAL);
            StaminaImgChangeColorLogic(_imgBlueStamina);
            LerpFillAmountLogic(_blueFillAmountLerpImgHp, _imgBlueHpLerp, _imgBlueHp);
            LerpFillAmountLogic(_blueFillAmountLerpImgStamina, _imgBlueStaminaLerp, _imgBlueStamina);
        }

        if (_redState)
        {
            _imgRedHp.fillAmount = _redState.CurHp / _redState.Hp;
            _imgRedStamina.fillAmount = _redState.CurStamina / _redState.Stamina;
            FlashLogic(_imgRedHp, _redFlashImgHp, HP_FLASH_CRITICAL);
            FlashLogic(_imgRedStamina, _redFlashImgStamina, STAMINA_FLASH_CRITICAL);
            StaminaImgChangeColorLogic(_imgRedStamina);
            LerpFillAmountLogic(_redFillAmountLerpImgHp, _imgRedHpLerp, _imgRedHp);
            LerpFillAmountLogic(_redFillAmountLerpImgStamina, _imgRedStaminaLerp, _imgRedStamina);
        }

        // The clock and round label are refreshed only for general matches. Practice texts come
        // from AfterShow.
        switch (CompetitionManager.Instance.CompetionType)
        {
            case CompetitionType.General:
                _txtCountDown.text = FormatCountDown(CompetitionManager.Instance.CurCountDown);
                // The cast truncates the clock, so the flash check sees whole seconds only.
                FlashLogic((int)CompetitionManager.Instance.CurCountDown, _countDownFlash, COUNT_DOWN_TIME_FLASH_CRITICAL);
                // The round label is a localized prefix, a space, then the round number from the
                // competition manager.
                _txtRound.text = LanguageManager.Instance.GetValue(1003001) + " " + CompetitionManager.Instance.CurRound;
                break;
            case CompetitionType.Practice:

                break;
            default:

                break;
        }
    }

    #endregion

    #region INTERFACE

    /// <summary>
    /// Shows the panel and then plays the entrance clip. The practice variant differs only in the
    /// clip it plays.
    /// </summary>
    public void PlayDialogShowAnim()
    {
        Show();
        _anim.Play(ANIM_NAME_IN);
    }

    /// <summary>
    /// Stops input first so the pause button cannot be pressed during the exit clip. It does not
    /// call Hide, so the panel stays shown until something else hides it.
    /// </summary>
    public void PlayDialogHideAnim()
    {
        _canvasGroup.blocksRaycasts = false;
        _anim.Play(ANIM_NAME_OUT);
    }

    public void PlayDialogShowPracticeIn()
    {
        Show();
        _anim.Play(ANIM_NAME_PRACTICE_IN);
    }

    #endregion

    #region ASSIST

    /// <summary>
    /// Runs every frame, so Open or Close is sent on every frame, not only when the threshold is
    /// crossed. The comparison is inclusive: a health fill of exactly 0.2 flashes.
    /// </summary>
    private void FlashLogic(Image checkImg, FlashImg flashImg, float critical)
    {
        if (checkImg.fillAmount <= critical)
        {
            flashImg.OpenFlash();
        }
        else
        {
            flashImg.CloseFlash();
        }
    }

    /// <summary>
    /// Same rule for the countdown text, comparing seconds left instead of a fill fraction.
    /// </summary>
    private void FlashLogic(float second, FlashTxt flashtxt, float critical)
    {
        if (second <= critical)
        {
            flashtxt.OpenFlash();
        }
        else
        {
            flashtxt.CloseFlash();
        }
    }

    /// <summary>
    /// Worked example: a fill of 0.25 gives proportion (0.25 − 0.1) / 0.3 = 0.5, a colour halfway
    /// between red and orange. A fill of exactly 0.4 gives proportion 1, pure orange, and any fill
    /// above 0.4 switches straight to white.
    /// </summary>
    private void StaminaImgChangeColorLogic(Image staminaImg)
    {
        if (staminaImg.fillAmount > STAMINA_MID_CRITICAL)
        {
            staminaImg.color = _staminaColorHei;
        }
        else if (staminaImg.fillAmount <= STAMINA_MID_CRITICAL && staminaImg.fillAmount > STAMINA_LOW_CRITICAL)
        {
            float proportion = staminaImg.fillAmount - STAMINA_LOW_CRITICAL;
            proportion *= 1f / (STAMINA_MID_CRITICAL - STAMINA_LOW_CRITICAL);
            staminaImg.color = Color.Lerp(_staminaColorLow, _staminaColoMid, proportion);
        }
        else
        {
            staminaImg.color = _staminaColorLow;
        }
    }

    /// <summary>
    /// When the trailing bar is above the live fill, as after a hit or stamina spend, the helper is
    /// told to ease toward the live fill. Otherwise the easing stops and the trailing bar snaps to
    /// the live value. So gains show instantly and only losses leave a visible trail.
    /// </summary>
    private void LerpFillAmountLogic(FillAmountLerpImg fillAmountLerpImg, Image lerpImg, Image checkImg)
    {
        if (lerpImg.fillAmount > checkImg.fillAmount)
        {
            fillAmountLerpImg.OpenLerp(checkImg.fillAmount);
        }
        else
        {
            fillAmountLerpImg.CloseLerp();
            lerpImg.fillAmount = checkImg.fillAmount;
        }
    }

    /// <summary>
    /// Turns off touch input, pauses the game, then shows the pause dialog and sets its hierarchy,
    /// in that order.
    /// </summary>
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnPause)
        {
            CompetitionManager.Instance.SwitchEasyTouch(false);
            UtilsTools.PauseGame();
            PauseDialog.Instance.Show();
            PauseDialog.Instance.SetHierarchy(true);
        }
    }

    /// <summary>
    /// Stores references, not copies. Update reads the current values every frame, so later changes
    /// to either state show without rebinding. The names are only stored here.
    /// </summary>
    public void BindBoxerState(string blueName, BoxerState blueState, string redName, BoxerState redState)
    {
        _blueState = blueState;
        _redState = redState;
        _blueName = blueName;
        _redName = redName;
    }

    /// <summary>
    /// Casts to int before dividing, then pads each part to two digits. For example, 125.7 gives
    /// 125, which is 2 minutes and 5 seconds, shown as "02:05". Ten minutes or more is left
    /// unpadded, so 600 gives "10:00".
    /// </summary>
    private string FormatCountDown(float time)
    {
        int minite = (int)time / 60;
        int second = (int)time % 60;

        string shortTime = string.Empty;

        if (minite >= 10)
        {
            shortTime += minite + ":";
        }
        else
        {
            shortTime += "0" + minite + ":";
        }

        if (second >= 10)
        {
            shortTime += second;
        }
        else
        {
            shortTime += "0" + second;
        }

        return shortTime;
    }

    #endregion
}
