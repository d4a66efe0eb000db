/*
 * Simulates matchmaking and then loads the match scene, driven by an Update that is subscribed to
 * UITimerManager in AfterShow and removed in AfterHide. Stage One shows the elapsed wait and
 * counts down a random delay of 3 to 5 seconds. When the delay runs out, the exit button is
 * hidden, the progress bar appears and scene 3 starts loading without a loading scene. Stage Two
 * mirrors the loader's progress on the bar. Once loading completes, it hands the loader to
 * ReadyDialog, hides the main menu and this dialog, and shows ReadyDialog.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 匹配对话窗！
/// </summary>
public class MatchDialog : BaseDialog<MatchDialog>
{
    public enum Stage
    {
        None,
        One,
        Two
    }

    private const float MATCH_TIME_MIN = 3f; //匹配最短时间
    private const float MATCH_TIME_MAX = 5f;//匹配最长时间

    private const string ANIM_NAME_IN = "UI_Match_In";
    private const string ANIM_NAME_OUT = "UI_Match_Out";

    private Text _txtTitle;
    private Text _txtLoading;
    private Text _txtExpectedTime;

    private MultiImageButton _btnExit;
    private Text _txtBtnExit;

    private Image _imgProcess;
    private Image _imgProcessBottom;

    /// <summary>
    /// _curWaitTime counts up from zero and drives the on-screen elapsed time. _curMatchTime counts
    /// down from the random delay, and the switch to loading happens once it drops below zero.
    /// </summary>
    private float _curWaitTime;
    private float _curMatchTime;

    /// <summary>
    /// This is assigned when Stage Two begins and is read every frame in Stage Two. It is only
    /// valid after the Stage One transition has run.
    /// </summary>
    private SceneLoader _loaderGmeplay;

    private FilledHorizontalImgBar _filledHorizontalImg;

    private Animation _anim;

    private Stage _stage = Stage.One;

    public override void Init()
    {
        _txtTitle = PanelTran.Find("Window/TxtTitle").GetComponent<Text>();
        _txtExpectedTime = PanelTran.Find("Window/ImgCircle/TxtExpectedTime").GetComponent<Text>();
        _txtLoading = PanelTran.Find("Window/ImgCircle/TxtLoad").GetComponent<Text>();
        _btnExit = PanelTran.Find("Window/BtnExit").GetComponent<MultiImageButton>();
        _txtBtnExit = PanelTran.Find("Window/BtnExit/TxtBtn").GetComponent<Text>();

        _imgProcess = PanelTran.Find("Window/ImgProc").GetComponent<Image>();
        _imgProcessBottom = PanelTran.Find("Window/ImgBottom").GetComponent<Image>();

        // The bottom image's width is passed to the bar as its full width.
        _filledHorizontalImg = new FilledHorizontalImgBar(_imgProcess, _imgProcessBottom.rectTransform.sizeDelta.x);

        _anim = PanelTran.GetComponent<Animation>();

        _btnExit.onClick.AddListener(() => OnMultiBtnClick(_btnExit));
    }

    public override void CanvasShowLogic()
    {
        base.CanvasShowLogic();
        _anim.Play(ANIM_NAME_IN);
    }

    public override void CanvasHideLogic()
    {
        base.CanvasHideLogic();
        _anim.Play(ANIM_NAME_OUT);
    }

    public override void AfterShow()
    {
        Adunion4Unity.Instance.HiddenVideoIcon();
        base.AfterShow();

        AlneNorAdManager.Instance.ShowBanner(AlneNorSdk.TOP, AlneNorSdk.PAGE_MAIN);

        _curWaitTime = 0;
        // Random.Range with float arguments returns a value from 3 to 5, so each show waits a
        // different time before loading starts.
        _curMatchTime = Random.Range(MATCH_TIME_MIN, MATCH_TIME_MAX);

        _btnExit.gameObject.SetActive(true);
        _imgProcessBottom.gameObject.SetActive(false);
        _imgProcess.gameObject.SetActive(false);

        _txtTitle.text = LanguageManager.Instance.GetValue(1002001);
        _txtLoading.text = LanguageManager.Instance.GetValue(1002002);
        _txtBtnExit.text = LanguageManager.Instance.GetValue(1002004);

        // AfterHide removes this subscription. A second AfterShow without an AfterHide in between
        // would add Update twice, so it would run twice per frame.
        UITimerManager.Instance.UpdateDelegateEvent += Update;

        _stage = Stage.One;
    }

    public override void Update()
    {
        _curWaitTime += Time.deltaTime;
        // Both timers advance every frame, whatever the stage.
        _curMatchTime -= Time.deltaTime;
        switch (_stage)
        {
            case Stage.One:
                _txtExpectedTime.text = LanguageManager.Instance.GetValue(1002003) + "  " + FormatTime();
                if (_curMatchTime < 0)
                {
                    _txtExpectedTime.text = LanguageManager.Instance.GetValue(1002005);
                    _txtLoading.text = LanguageManager.Instance.GetValue(1002006);
                    _btnExit.gameObject.SetActive(false);
                    _imgProcessBottom.gameObject.SetActive(true);
                    _imgProcess.gameObject.SetActive(true);
                    // The bar is set to zero before the load starts, so it does not keep the fill
                    // from an earlier show.
                    _filledHorizontalImg.SetFillAmount(0);
                    _loaderGmeplay = SceneMoudle.SceneManager.Instance.LoadSceneWithOutLoadingScene(3);
                    _stage = Stage.Two;
                }
                break;

            case Stage.Two:
                // CurProcess goes straight to the bar every frame until IsLoadComplete is true.
                _filledHorizontalImg.SetFillAmount(_loaderGmeplay.CurProcess);
                if (_loaderGmeplay.IsLoadComplete)
                {
                    SaveDataManager.Instance.RandomNewEnemy(false);
                    BaseDialog<ReadyDialog>.Instance.BindLoader(_loaderGmeplay);
                    BaseDialog<MainMenuDialog>.Instance.ShowCameraReady();
                    BaseDialog<MainMenuDialog>.Instance.Hide();
                    PlayerDataManager.Instance.CutCompetitionCost(); //资源异步加载完毕后 将报名费用减除
                    Hide();
                    BaseDialog<ReadyDialog>.Instance.Show();
                    // Stage None matches no case. Any further Update calls before AfterHide
                    // unsubscribes do nothing, so the completion steps run only once.
                    _stage = Stage.None;
                }
                break;
        }
    }

    private string FormatTime()
    {
        // The cast applies before the division, so the time is truncated to whole seconds first.
        // For example, 75.4 seconds gives min 1 and sec 15, shown as 01:15. 3725 seconds gives
        // 62:05.
        int min = (int)_curWaitTime / 60;
        int sec = (int)_curWaitTime % 60;
        string resultTxt = string.Empty;
        // Minutes are padded to two digits but not capped, so 100 minutes or more shows three
        // digits.
        if (min == 0)
        {
            resultTxt += "00:";
        }
        else
            if (min < 10)
        {
            resultTxt += "0" + min + ":";
        }
        else
        {
            resultTxt += min + ":";
        }

        if (sec < 10)
        {
            resultTxt += "0" + sec;
        }
        else
        {
            resultTxt += sec;
        }

        return resultTxt;
    }

    public override void AfterHide()
    {
        base.AfterHide();
        UITimerManager.Instance.UpdateDelegateEvent -= Update;
        AlneNorAdManager.Instance.HideBanner();
    }

    public override void SetHierarchy(bool isLast, int index = 0)
    {
        base.SetHierarchy(isLast, index);
    }

    private void OnMultiBtnClick(MultiImageButton btn)
    {
        if (btn == _btnExit)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);
            Hide();
            // Leaving through the exit button calls ShowGetGiftIcon, while AfterShow calls
            // HiddenVideoIcon on the same instance.
            Adunion4Unity.Instance.ShowGetGiftIcon();
        }
    }
}
