/*
 * Fills one boxer's side of the score board. The constructor finds the text and image widgets
 * under the given root once, and ShowInfo writes a name, flag and ScoreData into them.
 * ScoreBoardDialog keeps one instance per boxer and calls ShowInfo again on each round/total swap,
 * so the same widgets show either set.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreBoardInfo
{
    private Transform _root;
    private Text _txtName;
    private Image _imgFlag;

    private Text _txtPunchesTitle;          //出拳次数
    private Text _txtPunchesValue;

    private Text _txtHitTitle;              //命中次数
    private Text _txtHitValue;

    private Text _txtHitRateTitle;          //命中次数/出拳次数 %
    private Text _txtHitRateValue;

    private Text _txtDefenseTitle;          //远/贴/格/闪 防守次数
    private Text _txtDefenseValue;       

    private Text _txtDodgeTitle;            //闪避次数
    private Text _txtDodgeValue;   
    
    private Text _txtGuardRashTitle;        //格挡破防次数
    private Text _txtGuardRashValue;

    private Text _txtScoreTitle;            //得分
    private Text _txtScoreValue;

    private Text _txtSettleRoundTitle;      //本回合结算标题
    private Text _txtSettleTotleTitle;      //总结算标题

    /// <summary>
    /// Last flag path loaded, so ShowInfo reloads the sprite only when a different path is passed.
    /// </summary>
    private string _tempFlagPath;

    /// <summary>
    /// root must contain every child path Init looks up, or construction throws.
    /// </summary>
    public ScoreBoardInfo(Transform root)
    {
        _root = root;
        Init();
    }

    private void Init()
    {
        _txtName = _root.Find("Txt_Name").GetComponent<Text>();
        _imgFlag = _root.Find("ImgFlag").GetComponent<Image>();

        _txtPunchesTitle = _root.Find("PunchesInfo/Txt_Title").GetComponent<Text>();
        _txtPunchesValue = _root.Find("PunchesInfo/Txt_Value").GetComponent<Text>();

        _txtHitTitle = _root.Find("HitInfo/Txt_Title").GetComponent<Text>();
        _txtHitValue = _root.Find("HitInfo/Txt_Value").GetComponent<Text>();

        _txtHitRateTitle = _root.Find("HitRateInfo/Txt_Title").GetComponent<Text>();
        _txtHitRateValue = _root.Find("HitRateInfo/Txt_Value").GetComponent<Text>();

        _txtDefenseTitle = _root.Find("DefenseInfo/Txt_Title").GetComponent<Text>();
        _txtDefenseValue = _root.Find("DefenseInfo/Txt_Value").GetComponent<Text>();

        _txtDodgeTitle = _root.Find("DodgeInfo/Txt_Title").GetComponent<Text>();
        _txtDodgeValue = _root.Find("DodgeInfo/Txt_Value").GetComponent<Text>();

        _txtGuardRashTitle = _root.Find("GuardcrashInfo/Txt_Title").GetComponent<Text>();
        _txtGuardRashValue = _root.Find("GuardcrashInfo/Txt_Value").GetComponent<Text>();

        _txtScoreTitle = _root.Find("ScoreInfo/Txt_Title").GetComponent<Text>();
        _txtScoreValue = _root.Find("ScoreInfo/Txt_Value").GetComponent<Text>();

        _txtSettleRoundTitle = _root.Find("Txt_Name/Txt_Type1").GetComponent<Text>();
        _txtSettleTotleTitle = _root.Find("Txt_Name/Txt_Type2").GetComponent<Text>();

        _tempFlagPath = string.Empty;
    }

    /// <summary>
    /// Rewrites every label on each call, titles included, so the text follows the current language
    /// table.
    /// </summary>
    public void ShowInfo(string name,string imgPathFlag, ScoreData scoreData)
    {
        _txtName.text = name;
        if(_tempFlagPath != imgPathFlag)
        {
            _imgFlag.sprite = UITools.LoadSprite(imgPathFlag);
            _tempFlagPath = imgPathFlag; 
        }
        _txtPunchesTitle.text = LanguageManager.Instance.GetValue(1008001);
        _txtHitTitle.text = LanguageManager.Instance.GetValue(1008002);
        _txtHitRateTitle.text = LanguageManager.Instance.GetValue(1008003);
        _txtDefenseTitle.text = LanguageManager.Instance.GetValue(1008004);
        _txtDodgeTitle.text = LanguageManager.Instance.GetValue(1008005);
        _txtGuardRashTitle.text = LanguageManager.Instance.GetValue(1008006);
        _txtScoreTitle.text = LanguageManager.Instance.GetValue(1008007);

        // Both settlement titles get text on every call.
        _txtSettleRoundTitle.text = LanguageManager.Instance.GetValue(1008008);
        _txtSettleTotleTitle.text = LanguageManager.Instance.GetValue(1008009);

        _txtPunchesValue.text = scoreData.PunchCount.ToString();
        _txtHitValue.text = scoreData.HitCount.ToString();
        // F1 keeps one decimal, e.g. a HitRate of 66.666 shows as 66.7%; the value is printed as
        // is, with no scaling by 100.
        _txtHitRateValue.text = scoreData.HitRate.ToString("F1") +"%";
        // The defense row shows GuardSuccesCount and the guard-crash row shows DisruptingCount.
        _txtDefenseValue.text = scoreData.GuardSuccesCount.ToString();
        _txtDodgeValue.text = scoreData.DodgeSuccessCount.ToString();
        _txtGuardRashValue.text = scoreData.DisruptingCount.ToString();
        _txtScoreValue.text = scoreData.Score.ToString();
    }
}
