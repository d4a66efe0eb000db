/*
 * Club color choice entry shown while founding a club. SetCom binds a config entry and the
 * create-club dialog, loads the entry's color sprite and subscribes to the dialog's
 * color-selection event. Clicking plays a sound and passes the whole config entry to the dialog,
 * and the dialog's event then shows the selection mark on the entry whose Id matches.
 */
using UnityEngine;
using UnityEngine.UI;

public class ClubCreateColorItem : BaseComponet {

    private GameObject _goSelect;
    private Button _btnColor;
    private Image _imgColorIcon;

    private ClubCreateConfigContent _content;
    
    private WelcomeCreateClubSubDialog _createClubSubDialog;

    public ClubCreateColorItem(UIComType type, Transform father) : base(type, father)
    {
    
    }

    public ClubCreateConfigContent Content
    {
        get { return _content; }
    }

    public override void Init()
    {
        base.Init();

        _goSelect = ComTran.Find("Select").gameObject;
        _btnColor = ComTran.Find("BtnColor").GetComponent<Button>();
        // The color sprite is drawn by the Image on the same BtnColor object that receives the
        // clicks.
        _imgColorIcon = ComTran.Find("BtnColor").GetComponent<Image>();

        _btnColor.onClick.RemoveAllListeners();

        _btnColor.onClick.AddListener(() => { OnBtnClick(_btnColor); });
    }

    public void SetCom(ClubCreateConfigContent content, WelcomeCreateClubSubDialog createClubSubDialog)
    {
        base.SetCom();

        _createClubSubDialog = createClubSubDialog;
        _content = content;
        _imgColorIcon.sprite = UITools.LoadSprite(Content.ColorPath);

        // Each SetCom adds this handler, and Recycle removes it; the two must be paired.
        _createClubSubDialog.OnChangeSelectColorEvent += RefreshIconSelect;
    }

    private void RefreshIconSelect(int iconId)
    {
        // This compares the config's own Id, not a boxer id, because color entries are identified
        // by config Id.
        if (iconId == Content.Id)
        {
            _goSelect.SetActive(true);
        }
        else
        {
            _goSelect.SetActive(false);
        }
    }

    public override void Recycle()
    {
        base.Recycle();

        _createClubSubDialog.OnChangeSelectColorEvent -= RefreshIconSelect;
    }

    private void OnBtnClick(Button btn)
    {
        if (btn == _btnColor)
        {
            UISounds.Instance.PlaySound(UISounds.UISoundType.BtnClick);

            if (_createClubSubDialog != null)
            {
                _createClubSubDialog.SelectColorIcon(Content);
            }
        }
    }
}
