/*
 * Runs the tutorial overlay as a chain of steps, each pairing a localized hint with a move
 * animation and waiting for the player to perform that move. A Start method shows the dialog and
 * plays the "in" clip. When that clip's event fires, it plays the move clip and subscribes the
 * matching Finish handler to the bound input command's dispose event. A matching command plays the
 * "out" clip, passes the next Start method as its end callback, and unsubscribes itself. The chain
 * runs from right cross to dodge, then a completion clip starts the competition. A separate
 * start-competition step loads a match from a button.
 */
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine;
using SceneMoudle;
public class GuideDialog : BaseDialog<GuideDialog>
{
    /// <summary>
    /// Parameterless callback type, used both for animation-end continuations and for the Start
    /// methods passed as the next step.
    /// </summary>
    public delegate void AnimEventHandle();
    /// <summary>
    /// Holds only one pending continuation; a later PlayAnimDialogIn call replaces it before the
    /// earlier one runs.
    /// </summary>
    public AnimEventHandle _onDialogInAnimEndHandle;
    public AnimEventHandle _onDialogOutAnimEndHandle;
    #region Anim Name
    private const string ANIM_NAME_IN = "UI_Guide_In";
    private const string ANIM_NAME_OUT = "UI_Guide_Out";
    private const string ANIM_NAME_START_COMPETITION = "UI_Guide_Start";
    private const string ANIM_NAME_RIGHT_CROSS = "UI_Guide_RightFist";
    private const string ANIM_NAME_LEFT_CROSS = "UI_Guide_LeftFist";
    private const string ANIM_NAME_RIGHT_HOOK = "UI_Guide_RightHook";
    private const string ANIM_NAME_LEFT_HOOK = "UI_Guide_LeftHook";
    private const string ANIM_NAME_RIGHT_UP_HOOK = "UI_Guide_RightUpHook";
    private const string ANIM_NAME_LEFT_UP_HOOK = "UI_Guide_LeftUpHook";
    private const string ANIM_NAME_DEFENSE = "UI_Guide_Defense";
    private const string ANIM_NAME_DODGE = "UI_Guide_Dodge";
    private const string ANIM_NAME_COMPLETE_GUIDE = "UI_Guide_Complete";
    #endregion
    private Text _txtDes;
    private Animation _anim;
    //The commond bind player's action
    private InputCommond _playerInputCommond;
    private GameObject _panelGuideStartCompetition;
    private Button _btnStartCompetition;
    /// <summary>
    /// Must run before any Start method, because it looks up the UI children and binds the clip
    /// events that drive every step transition.
    /// </summary>
    public override void Init()
    {
        base.Init();
        _txtDes = PanelTran.Find("Guide/Txt_Guide").GetComponent<Text>();
        _anim = PanelTran.GetComponent<Animation>();
        _panelGuideStartCompetition = PanelTran.Find("PanelGuideStartCompetition").gameObject;
        _btnStartCompetition = PanelTran.Find("PanelGuideStartCompetition/BtnStartCompetition").GetComponent<Button>();
        AnimationEventLoader animationEventLoader = AnimationEventLoader.BuildBind(_anim);
        // The in, out and complete clips each get an event at position 1f; these events are the
        // only things that advance the guide after a step starts.
        animationEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_IN), 1f, OnAnimInPlayEndCallBack);
        animationEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_OUT), 1f, OnAnimOutEndCallBack);
        animationEventLoader.AddAnimationEvent(_anim.GetClip(ANIM_NAME_COMPLETE_GUIDE), 1f, CompleteGuide);
        // The lambda captures the button so one click handler can tell buttons apart by reference.
        _btnStartCompetition.onClick.AddListener(() => OnBtnClick(_btnStartCompetition));
    }
    public override void AfterShow()
    {
        base.AfterShow();
        // Resets the start-competition panel on every show, so it is only visible once that step's
        // in-animation has finished.
        _panelGuideStartCompetition.SetActive(false);
    }
    public override void AfterHide()
    {
        base.AfterHide();
    }
    #region Bind
    /// <summary>
    /// Must be called before any in-animation ends; otherwise the step subscribes no Finish handler
    /// and the guide waits forever.
    /// </summary>
    public void BindInputCommond(InputCommond inputCommond)
    {
        _playerInputCommond = inputCommond;
    }
    #endregion
    #region Anim Event
    /// <summary>
    /// Stores the continuation before playing, so the clip event always finds the callback for this
    /// step.
    /// </summary>
    private void PlayAnimDialogIn(AnimEventHandle onAnimEndHandle = null)
    {
        _onDialogInAnimEndHandle = onAnimEndHandle;
        _anim.Play(ANIM_NAME_IN);
    }
    private void OnAnimInPlayEndCallBack()
    {
        if (_onDialogInAnimEndHandle != null)
        {
            _onDialogInAnimEndHandle();
        }
    }
    private void PlayAnimDialogOut(AnimEventHandle onAnimEndHandle = null)
    {
        _onDialogOutAnimEndHandle = onAnimEndHandle;
        _anim.Play(ANIM_NAME_OUT);
    }
    /// <summary>
    /// Hides first and then runs the continuation, so the next step's Show(true) re-opens the
    /// dialog; reversing the order would hide the step that was just shown.
    /// </summary>
    private void OnAnimOutEndCallBack()
    {
        Hide();
        if (_onDialogOutAnimEndHandle != null)
        {
            _onDialogOutAnimEndHandle();
        }
    }
    /// <summary>
    /// Final step of the move chain, called from the dodge step's out-animation; its clip event
    /// calls CompleteGuide.
    /// </summary>
    private void PlayAnimCompleteGuide()
    {
        Show(true);
        _txtDes.text = LanguageManager.Instance.GetValue(1015007);
        _anim.Play(ANIM_NAME_COMPLETE_GUIDE);
    }

    /// <summary>
    /// Starts the competition, saves the guide as completed, and closes the dialog.
    /// </summary>
    private void CompleteGuide()
    {
        CompetitionManager.Instance.StartCompetion();
        PlayerPrefsTools.SetIsCompleteGuide(true);
        Hide();
    }
    #endregion
    #region Guide Order
    /// <summary>
    /// Standalone step that does not wait for input; it reveals the start panel and plays its clip
    /// once the in-animation ends.
    /// </summary>
    public void StartGuideStartCompetition()
    {
        Show(true);
        _txtDes.text = LanguageManager.Instance.GetValue(1015001);
        PlayAnimDialogIn(() =>
        {
            _panelGuideStartCompetition.SetActive(true);
            _anim.Play(ANIM_NAME_START_COMPETITION);
        });
    }
    /// <summary>
    /// Example flow: the dialog shows with the hint, the in clip event runs this lambda, and the
    /// right-cross clip plays. FinishGuideRightCross then listens for CrossRight.
    /// </summary>
    public void StartGuideRightCross()
    {
        Show(true);
        _txtDes.text = LanguageManager.Instance.GetValue(1015002);
        PlayAnimDialogIn(() =>
        {
            _anim.Play(ANIM_NAME_RIGHT_CROSS);
            // When no command is bound, the clip still plays but nothing ever finishes the step.
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideRightCross;
            }
        });
    }
    /// <summary>
    /// The left and right variants of each move share one text key, and only the clip differs.
    /// </summary>
    public void StartGuideLeftCross()
    {
        Show(true);
        _txtDes.text = LanguageManager.Instance.GetValue(1015002);
        PlayAnimDialogIn(() =>
        {
            _anim.Play(ANIM_NAME_LEFT_CROSS);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideLeftCross;
            }
        });
    }
    public void StartGuideRightHook()
    {
        Show(true);
        _txtDes.text = LanguageManager.Instance.GetValue(1015003);
        PlayAnimDialogIn(() =>
        {
            _anim.Play(ANIM_NAME_RIGHT_HOOK);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideRightHook;
            }
        });
    }
    public void StartGuideLeftHook()
    {
        Show(true);
        _txtDes.text = LanguageManager.Instance.GetValue(1015003);
        PlayAnimDialogIn(() =>
        {
            _anim.Play(ANIM_NAME_LEFT_HOOK);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideLeftHook;
            }
        });
    }
    public void StartGuideRightUpHook()
    {
        Show(true);
        _txtDes.text = LanguageManager.Instance.GetValue(1015004);
        PlayAnimDialogIn(() =>
        {
            _anim.Play(ANIM_NAME_RIGHT_UP_HOOK);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideRightUpHook;
            }
        });
    }
    public void StartGuideLeftUpHook()
    {
        Show(true);
        _txtDes.text = LanguageManager.Instance.GetValue(1015004);
        PlayAnimDialogIn(() =>
        {
            _anim.Play(ANIM_NAME_LEFT_UP_HOOK);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideLeftUpHook;
            }
        });
    }
    public void StartGuideDefense()
    {
        Show(true);
        _txtDes.text = LanguageManager.Instance.GetValue(1015005);
        PlayAnimDialogIn(() =>
        {
            _anim.Play(ANIM_NAME_DEFENSE);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideDefense;
            }
        });
    }
    public void StartGuideDodge()
    {
        Show(true);
        _txtDes.text = LanguageManager.Instance.GetValue(1015006);
        PlayAnimDialogIn(() =>
        {
            _anim.Play(ANIM_NAME_DODGE);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent += FinishGuideDodge;
            }
        });
    }
    #endregion
    #region Guide Finish
    /// <summary>
    /// Ignores other commands and stays subscribed, so only a CrossRight moves the guide on to the
    /// left cross.
    /// </summary>
    public void FinishGuideRightCross(CommondType commondType)
    {
        if (commondType == CommondType.CrossRight)
        {
            // The next step starts only after the out clip's event has hidden the dialog.
            PlayAnimDialogOut(StartGuideLeftCross);
            if (_playerInputCommond)
            {
                // Unsubscribes so that later right crosses do not restart the left-cross step.
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideRightCross;
            }
        }
    }
    public void FinishGuideLeftCross(CommondType commondType)
    {
        if (commondType == CommondType.CrossLeft)
        {
            PlayAnimDialogOut(StartGuideRightHook);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideLeftCross;
            }
        }
    }
    public void FinishGuideRightHook(CommondType commondType)
    {
        if (commondType == CommondType.HookRight)
        {
            PlayAnimDialogOut(StartGuideLeftHook);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideRightHook;
            }
        }
    }
    public void FinishGuideLeftHook(CommondType commondType)
    {
        if (commondType == CommondType.HookLeft)
        {
            PlayAnimDialogOut(StartGuideRightUpHook);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideLeftHook;
            }
        }
    }
    public void FinishGuideRightUpHook(CommondType commondType)
    {
        if (commondType == CommondType.UpHookRight)
        {
            PlayAnimDialogOut(StartGuideLeftUpHook);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideRightUpHook;
            }
        }
    }
    public void FinishGuideLeftUpHook(CommondType commondType)
    {
        if (commondType == CommondType.UpHookLeft)
        {
            PlayAnimDialogOut(StartGuideDefense);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideLeftUpHook;
            }
        }
    }
    public void FinishGuideDefense(CommondType commondType)
    {
        if (commondType == CommondType.GuardOpen)
        {
            PlayAnimDialogOut(StartGuideDodge);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideDefense;
            }
        }
    }
    /// <summary>
    /// The last input step; a Dodge hands over to the completion animation instead of another move.
    /// </summary>
    public void FinishGuideDodge(CommondType commondType)
    {
        if (commondType == CommondType.Dodge)
        {
            PlayAnimDialogOut(PlayAnimCompleteGuide);
            if (_playerInputCommond)
            {
                _playerInputCommond.OnDisposeCommondEvent -= FinishGuideDodge;
            }
        }
    }
    #endregion
    #region OnBtnClick Event
    /// <summary>
    /// Compares by reference against the start button captured in Init.
    /// </summary>
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnStartCompetition)
        {
            // The sounds, a new enemy, the win money and the scene load run only after the out
            // clip's event has hidden the dialog.
            PlayAnimDialogOut(() =>
            {
                UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
                UISounds.Instance.PlaySound(UISounds.UISoundType.UseEnergy);
                SaveDataManager.Instance.RandomNewEnemy(true);
                PlayerDataManager.Instance.CalculWinMoney(80);
                SceneManager.Instance.LoadSceneByIndex(3);
            });
        }
    }
    #endregion
}
