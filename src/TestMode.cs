/*
 * Developer test panel. When the TestModeSwitch on the scene object named TestMode is on, it shows
 * a dialog whose buttons add energy, money, club score or club experience. Awake finds that
 * object, and Start reads the flag once and either wires the buttons or hides the panel. Every
 * click ends by saving and refreshing the main menu's club info.
 */
using UnityEngine.UI;
using UnityEngine;

public class TestMode : MonoBehaviour
{
    [SerializeField]
    private GameObject g_TestMode;
    [SerializeField]
    private Button b_TestModeSwitch;
    [SerializeField]
    private GameObject g_TestDialog;
    [SerializeField]
    private Button b_TestAddMoney;
    [SerializeField]
    private Button b_TestAddEnergy;
    [SerializeField]
    private Button b_TestAddRank;
    [SerializeField]
    private Button b_TestAddLevel;

    void Awake()
    {
        // This replaces any value set in the inspector, so the scene must contain an object named
        // TestMode that carries a TestModeSwitch before Start runs.
        g_TestMode = GameObject.Find("TestMode");
    }

    void Start()
    {
        // Listeners are only added in this branch, so with the flag off no test button has a
        // handler.
        if (g_TestMode.GetComponent<TestModeSwitch>().IsOpenTestMode)
        {
            g_TestDialog.SetActive(true);

            b_TestModeSwitch.gameObject.SetActive(true);

            b_TestModeSwitch.onClick.AddListener(() => { OnClick(b_TestModeSwitch); });

            b_TestAddEnergy.onClick.AddListener(() => { OnClick(b_TestAddEnergy); });

            b_TestAddMoney.onClick.AddListener(() => { OnClick(b_TestAddMoney); });

            b_TestAddRank.onClick.AddListener(() => { OnClick(b_TestAddRank); });
            
            b_TestAddLevel.onClick.AddListener(() => { OnClick(b_TestAddLevel); });
        }
        else
        {
            b_TestModeSwitch.gameObject.SetActive(false);

            g_TestDialog.SetActive(false);
        }
    }

    /// <summary>
    /// The branches are separate ifs chosen by which button was passed in. Whichever one ran, the
    /// save and the club-info refresh at the end always run, even for the panel toggle.
    /// </summary>
    public void OnClick(Button btn)
    {
        if (btn == b_TestModeSwitch)
        {
            g_TestDialog.SetActive(!g_TestDialog.activeSelf);
        }

        if (btn == b_TestAddEnergy)
        {
            SaveDataManager.Instance.AddEnergy(5);
        }

        if (btn == b_TestAddMoney)
        {
            SaveDataManager.Instance.AddMoney(5000);
        }

        // The score is raised before UpdateHighestRankScore is called, so that call sees the extra
        // 100.
        if (btn == b_TestAddRank)
        {
            SaveDataManager.Instance.CurClubScore += 100;
            SaveDataManager.Instance.UpdateHighestRankScore();
        }

        if (btn == b_TestAddLevel)
        {
            // Level and experience are copied into locals and passed by ref so AddClubExp can
            // change both. They are written back to SaveDataManager before the level-change event
            // is raised.
            int curExp = SaveDataManager.Instance.CurClubExp;
            int curLv = SaveDataManager.Instance.CurClubLv;
            int addExp = 300;
            
            ClubManager.Instance.AddClubExp(ref curExp, ref curLv, addExp);

            SaveDataManager.Instance.CurClubLv = curLv;
            SaveDataManager.Instance.CurClubExp = curExp;

            SaveDataManager.Instance.InvokeOnCulbLvChangeEvent();
        }

        SaveDataManager.Instance.Save();

        BaseDialog<MainMenuDialog>.Instance.ShowClubInfo();
    }

    void Update()
    {

    }
}
