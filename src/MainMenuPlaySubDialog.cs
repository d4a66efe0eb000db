/*
 * Drives the main menu's play panel, which offers a paid competition and a practice mode with no
 * cost check. AfterShow resets the boxer preview, fills localised text, caches the current
 * competition cost and subscribes ShowVipInfo to the VIP activation event. AfterHide removes that
 * subscription, so the two calls must stay paired. A competition click checks money and energy
 * against the cached cost, records the cost with the player data manager and opens the match
 * dialog, or shows a tip if either is short. Practice rerolls the enemy and loads another scene.
 */
using UnityEngine;
using UnityEngine.UI;
using SceneMoudle;

public class MainMenuPlaySubDialog : BaseSubDialog
{
    #region 字段
    private Button _btnCompetition;
    private Button _btnPractice;


    private Text _txtCompetitionTitle;
    private Text _txtCompetitionDes;
    private Text _txtCompetitionCostMoney;
    private Text _txtCompetitionCostEnergy;

    private Text _txtParcticeTitle;
    private Text _txtParcticeDes;

    private Text _txtSuperStarClub;

    private GameObject _goSuperStarClub;

    /// <summary>
    /// Set in AfterShow and read at click time, so the check uses the same cost the button
    /// displays.
    /// </summary>
    private CompetitionCostContent _competitionCostContent;

    #endregion
    #region 公共方法
    public override void Init()
    {
        base.Init();
        _btnCompetition = PanelTran.Find("BtnCompetition").GetComponent<Button>();
        _btnPractice = PanelTran.Find("BtnPractice").GetComponent<Button>();


        _txtCompetitionTitle= PanelTran.Find("BtnCompetition/TxtTtile").GetComponent<Text>();
        _txtCompetitionDes = PanelTran.Find("BtnCompetition/TxtDes").GetComponent<Text>();

        _txtParcticeTitle= PanelTran.Find("BtnPractice/TxtTtile").GetComponent<Text>();
        _txtParcticeDes= PanelTran.Find("BtnPractice/TxtDes").GetComponent<Text>();

        _txtCompetitionCostMoney = PanelTran.Find("BtnCompetition/TxtMoney").GetComponent<Text>();
        _txtCompetitionCostEnergy = PanelTran.Find("BtnCompetition/TxtEnergy").GetComponent<Text>();

        _goSuperStarClub = PanelTran.Find("BtnCompetition/SClub").gameObject;
        _txtSuperStarClub= PanelTran.Find("BtnCompetition/SClub/TxtSClub").GetComponent<Text>();

        _btnCompetition.onClick.AddListener(() => { OnBtnClick(_btnCompetition); });
        _btnPractice.onClick.AddListener(() => { OnBtnClick(_btnPractice); });

    }
    public override void AfterShow()
    {
        base.AfterShow();
        BoxerMainMenuManager.Instance.ResetToShowCurBoxerSkin();
        BaseDialog<MainMenuDialog>.Instance.ActiveSubDialogImg(MainMenuDialog.SubDialogType.Play);
        _txtCompetitionTitle.text = LanguageManager.Instance.GetValue(1001022);
        _txtCompetitionDes.text = LanguageManager.Instance.GetValue(1001023);

        _txtParcticeTitle.text = LanguageManager.Instance.GetValue(1001026);
        _txtParcticeDes.text = LanguageManager.Instance.GetValue(1001027);

        _competitionCostContent = UtilsTools.GetCurGeneralCompetitionCostCostContent();
        _txtCompetitionCostMoney.text = _competitionCostContent.CostMoney.ToString();
        _txtCompetitionCostEnergy.text = _competitionCostContent.CostEnergy.ToString();

        _txtSuperStarClub.text = LanguageManager.Instance.GetValue(1001037);


        ShowVipInfo();

        // Added on every show and removed in AfterHide; showing twice without a hide in between
        // would register ShowVipInfo twice.
        SaveDataManager.Instance.OnVipActivateEvent += ShowVipInfo;

    }
    public override void AfterHide()
    {
        base.AfterHide();
        SaveDataManager.Instance.OnVipActivateEvent -= ShowVipInfo;
    }
    /// <summary>
    /// Overrides without calling the base, so these two methods only switch whether the panel
    /// receives input; the group's alpha is not touched here.
    /// </summary>
    public override void CanvasShowLogic()
    {
        _canvasGroup.blocksRaycasts = true;
    }
    public override void CanvasHideLogic()
    {
        _canvasGroup.blocksRaycasts = false;
    }
    private void OnBtnClick(Button btn)
    {
        if (btn == _btnCompetition)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
            int moneyCost, enerCost;
            // Both out values are filled even when the check fails, but they are only used on
            // success.
            if (CheckCompetitionCostEnough(out moneyCost, out enerCost))
            {
                UISounds.Instance.PlaySound(UISounds.UISoundType.UseEnergy, 0);
                // The cost is recorded and the win money is worked out from the money cost before
                // the match dialog opens.
                PlayerDataManager.Instance.SetCompetitionCost(moneyCost, enerCost);
                PlayerDataManager.Instance.CalculWinMoney(moneyCost);

                BaseDialog<MatchDialog>.Instance.Show();
                BaseDialog<MatchDialog>.Instance.SetHierarchy(true,0);

            }
            else
            {
                BaseDialog<TipsDialog>.Instance.ShowCompetitionCostNoEnoughTips();
            }
        }
        else if (btn == _btnPractice)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick, 0);
            // The enemy is rerolled before scene index 4 is loaded.
            SaveDataManager.Instance.RandomNewEnemy(false);
            SceneManager.Instance.LoadSceneByIndex(4);
        }
    }

    /// <summary>
    /// Passes only when both resources cover the cost, and equality counts as enough. For example,
    /// a cost of 100 money and 5 energy against 100 money and 4 energy fails on energy.
    /// </summary>
    private bool CheckCompetitionCostEnough(out int moneyCost,out int energyCost)
    {
        moneyCost = _competitionCostContent.CostMoney;
        energyCost = _competitionCostContent.CostEnergy;
        if (SaveDataManager.Instance.Money >= _competitionCostContent.CostMoney && SaveDataManager.Instance.Energy >= _competitionCostContent.CostEnergy)
        {
            return true;
        }
        return false;
    }

    private void ShowVipInfo()
    {
        if (SaveDataManager.Instance.IsVip)
        {
            _goSuperStarClub.SetActive(true);
        }
        else
        {
            _goSuperStarClub.SetActive(false);
        }
    }

   
    #endregion
}
