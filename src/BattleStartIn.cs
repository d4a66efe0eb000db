/*
 * Runs a fight scene's start (match: scene 3, practice: scene 4) when the scene object wakes. It
 * builds the two fighters from the boxer rows (the player's boxer with its glove and shorts, the
 * enemy with its rolled stats), hands them to CompetitionManager and binds the fight dialogs. While
 * the tutorial is not complete a match waits for the guide's steps; otherwise the fight starts.
 */
using UnityEngine;

public class BattleStartIn : MonoBehaviour
{
    /// <summary>
    /// The prefab path is this prefix plus the boxer id; for id 3 it is "Boxers/Boxer_3".
    /// </summary>
    private const string BOXER_MODEL_PATH = "Boxers/Boxer_";
    private const int ANIM_CONFIG_ID_FIGHT = 1001;
    private const int BLUE_BOXER_CODE = 1;
    private const int RED_BOXER_CODE = 2;

    public CompetitionType CompetitionType;
    public Transform BoxerBluePos;
    public Transform BoxerRedPos;
    public CameraScoreBoard CameraScoreBoard;
    public EasyTouch EasyTouch;
    public KoSpotLight KoSpotLight;
    public GameObject Audience;

    private void Awake()
    {
        // All dialogs are hidden before the fight is built, so no earlier panel stays on screen.
        UIManager.Instance.HideAllDialog();
        BattleSounds.Instance.Build();
        BattleSounds.Instance.PlaySound(BattleSounds.BattleSoundType.SFX_BattleSceneIn);
        AudienceCameraFlashLoader.Build(Audience).OpenFlash();

        SaveDataManager save = SaveDataManager.Instance;
        ContentManager cm = ContentManager.Instance;
        // The player's boxer, glove and shorts come from the save; the enemy's ids and stats were
        // written into the save beforehand.
        JsonBoxerInfo blueInfo = save.CurBoxerInfo;
        BoxerContent blueBoxer = cm.FindContent<BoxerContent>(blueInfo.BoxerId, cm.DicBoxerContents);
        GloveContent glove = cm.FindContent<GloveContent>(blueInfo.GloveId, cm.DicGlovesContents);
        ShortContent shorts = cm.FindContent<ShortContent>(blueInfo.ShortId, cm.DicShortsContents);
        BoxerContent redBoxer = cm.FindContent<BoxerContent>(save.CurEnemyBoxerId, cm.DicBoxerContents);

        // Player stats are summed per attribute. For example, vitality 10 + glove 2 + shorts 1
        // gives 13. The enemy uses its saved values as they are.
        BoxerState blue = CreateBoxer(blueBoxer.Id, blueInfo.GloveId, blueInfo.ShortId, BoxerBluePos, BLUE_BOXER_CODE,
            blueBoxer.Vitality + glove.Vitality + shorts.Vitality, blueBoxer.Strength + glove.Strength + shorts.Strength,
            blueBoxer.Stamina + glove.Stamina + shorts.Stamina, blueBoxer.Speed + glove.Speed + shorts.Speed);
        BoxerState red = CreateBoxer(redBoxer.Id, save.CurEnemyGloveId, save.CurEnemyShortId, BoxerRedPos, RED_BOXER_CODE, save.EnemyVit, save.EnemyStr, save.EnemySta, save.EnemySpe);
        // Each boxer's BoxerStalemate is given the other boxer's transform.
        blue.GetComponent<BoxerStalemate>().Init(red.transform);
        red.GetComponent<BoxerStalemate>().Init(blue.transform);

        InputCommond blueInput = blue.GetComponent<InputCommond>();
        // Blue is driven by the player through touch bound to its InputCommond; red gets the AI
        // control.
        blue.gameObject.AddComponent<PlayerControl>();
        blue.gameObject.AddComponent<EasyTouchControlBoxer>().Init(blueInput);
        red.gameObject.AddComponent<EnemyAIControl>();

        CompetitionManager.Instance.Init(CompetitionType, blue, BoxerBluePos, red, BoxerRedPos, EasyTouch, KoSpotLight);
        // Touch input starts switched off; only the tutorial branch below turns it back on here.
        CompetitionManager.Instance.SwitchEasyTouch(false);
        BattleDialog.Instance.BindBoxerState(blueInfo.Name, blue, save.CurEnemyName, red);
        ScoreBoardDialog.Instance.BindScoreBoardCamera(CameraScoreBoard);
        ScoreBoardDialog.Instance.BindBoxerState(blueInfo.Name, blueBoxer.FlagIconPath, blue, save.CurEnemyName, redBoxer.FlagIconPath, red);

        // The tutorial runs only in a General match while the guide is incomplete. Practice always
        // starts at once.
        if (CompetitionType == CompetitionType.General && !PlayerPrefsTools.IsCompleteGuide)
        {
            //新手引导：先完成各个动作，再开始比赛
            CompetitionManager.Instance.SwitchEasyTouch(true);
            GuideDialog.Instance.BindInputCommond(blueInput);
            GuideDialog.Instance.StartGuideRightCross();
        }
        else
        {
            CompetitionManager.Instance.StartCompetion();
        }
    }

    /// <summary>
    /// 创建拳手：模型与皮肤、动作、属性、碰撞盒（2左拳 3右拳）、指令
    /// </summary>
    private BoxerState CreateBoxer(int boxerId, int gloveId, int shortId, Transform pos, int boxerCode, int vit, int str, int sta, int spe)
    {
        // The model is kept inactive while its components are added. Unity defers their Awake
        // until SetActive(true), when the hit boxes and skin are already in place.
        GameObject go = Instantiate(Resources.Load<GameObject>(BOXER_MODEL_PATH + boxerId), pos.position, pos.rotation);
        go.SetActive(false);
        BoxerSkin skin = BoxerSkin.BuildBind(go, boxerId);
        skin.SetGloveSkin(gloveId);
        skin.SetShortSkin(shortId);
        go.AddComponent<AnimationControl>().Init(AnimationMoudleHelper.GetAnimationDatasByAnimationConfig(ANIM_CONFIG_ID_FIGHT));
        BoxerHitBoxs hitBoxs = go.AddComponent<BoxerHitBoxs>();
        // The array order fixes each box's index, 0 to 4: head, body, left fist, right fist,
        // dodge.
        hitBoxs.HitBoxArray = new HitBox[] {
            NewHitBox(go, "Bip01/Bip01 Head", HitBoxType.HitBox_Head),
            NewHitBox(go, "Bip01/Bip01 Spine", HitBoxType.HitBox_Body),
            NewHitBox(go, "Bip01/Bip01 L Hand", HitBoxType.HitBox_HitLeftFist),
            NewHitBox(go, "Bip01/Bip01 R Hand", HitBoxType.HitBox_HitRightFist),
            NewHitBox(go, "Bip01", HitBoxType.HitBox_Dodge) };
        BoxerState boxerState = go.AddComponent<BoxerState>();
        go.AddComponent<BoxerStalemate>();
        InputCommond inputCommond = go.AddComponent<InputCommond>();
        go.AddComponent<BoxerAnimInFight>();
        go.SetActive(true);
        // The Init calls come after activation, in this order: state, then hit boxes, then input.
        boxerState.Init(boxerCode, vit, str, sta, spe);
        hitBoxs.Init();
        inputCommond.Init();
        return boxerState;
    }

    private HitBox NewHitBox(GameObject boxer, string bonePath, HitBoxType boxType)
    {
        HitBox hitBox = new HitBox();
        // Transform.Find walks the slash path from the model root and gives null when a bone is
        // not there.
        hitBox.BoneBip = boxer.transform.Find(bonePath);
        hitBox.BoxType = boxType;
        return hitBox;
    }
}
