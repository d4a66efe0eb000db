/*
 * Keeps up to three boxer models on show in the main menu scene: one at the main (shop) spot, and
 * one each at the blue and red ready spots. InitShowPos must bind the scene transforms before any
 * Show call, because ShowBoxer places each model as a child of the bound transform. Every Show
 * call goes through ShowBoxer, which reuses the model already at that spot or loads
 * Boxers/Boxer_<id> from Resources. The glove and short calls then go to the BoxerSkin on that
 * model.
 */
using UnityEngine;

/// <summary>
/// 主菜单的拳手展示：主界面（商店）位置的拳手，准备界面蓝方、红方位置的拳手
/// </summary>
public class BoxerMainMenuManager
{
    private const string PATH_BOXER_MODEL = "Boxers/Boxer_";        //拳手模型路径（加拳手Id）

    /// <summary>
    /// Created lazily behind a double-checked lock. As a plain class it outlives scene loads, so
    /// the stored transforms must be rebound by InitShowPos each time the menu scene is entered.
    /// </summary>
    private static BoxerMainMenuManager _instance = null;
    private static readonly object _lock = new object();

    private Transform _posMain;
    private Transform _posBlue;
    private Transform _posRed;

    /// <summary>
    /// Each of these is null until the first Show call for its spot. The glove and short setters on
    /// the main boxer need ShowBoxerMain to have run first.
    /// </summary>
    private BoxerSkin _boxerMain;
    private BoxerSkin _boxerBlue;
    private BoxerSkin _boxerRed;

    public static BoxerMainMenuManager Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (_lock)
                {
                    if (_instance == null)
                    {
                        _instance = new BoxerMainMenuManager();
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// 绑定场景中的展示位置（每次进入主菜单场景）
    /// </summary>
    public void InitShowPos(Transform posMain, Transform posBlue, Transform posRed)
    {
        _posMain = posMain;
        _posBlue = posBlue;
        _posRed = posRed;
    }

    public void ShowBoxerMain(int boxerId)
    {
        _boxerMain = ShowBoxer(_boxerMain, boxerId, _posMain);
    }

    public void SetBoxerMainGloveSkin(int gloveId)
    {
        _boxerMain.SetGloveSkin(gloveId);
    }

    public void SetBoxerMainShortSkin(int shortId)
    {
        _boxerMain.SetShortSkin(shortId);
    }

    /// <summary>
    /// 展示当前拳手及其拳套、短裤
    /// </summary>
    public void ResetToShowCurBoxerSkin()
    {
        // Re-applies the saved current boxer's model, glove and short at the main spot.
        JsonBoxerInfo boxerInfo = SaveDataManager.Instance.CurBoxerInfo;
        ShowBoxerMain(boxerInfo.BoxerId);
        SetBoxerMainGloveSkin(boxerInfo.GloveId);
        SetBoxerMainShortSkin(boxerInfo.ShortId);
    }

    public void ShowBlueReadyBoxer(int boxerId, int gloveId, int shortId)
    {
        _boxerBlue = ShowBoxer(_boxerBlue, boxerId, _posBlue);
        _boxerBlue.SetGloveSkin(gloveId);
        _boxerBlue.SetShortSkin(shortId);
    }

    public void ShowRedReadyBoxer(int boxerId, int gloveId, int shortId)
    {
        _boxerRed = ShowBoxer(_boxerRed, boxerId, _posRed);
        _boxerRed.SetGloveSkin(gloveId);
        _boxerRed.SetShortSkin(shortId);
    }

    /// <summary>
    /// 在位置上展示拳手模型，已展示同一拳手时保留，否则换成新模型
    /// </summary>
    private BoxerSkin ShowBoxer(BoxerSkin shownBoxer, int boxerId, Transform pos)
    {
        // A model from an unloaded scene compares equal to null in Unity, so a fresh model is
        // spawned for it.
        if (shownBoxer != null)
        {
            // The same id keeps the model and whatever materials it already wears, so callers
            // re-apply skins after this returns.
            if (shownBoxer.BoxerId == boxerId)
            {
                return shownBoxer;
            }
            Object.Destroy(shownBoxer.gameObject);
        }

        // Spawned at the spot's position and rotation and parented to it.
        GameObject boxerGo = Object.Instantiate(Resources.Load<GameObject>(PATH_BOXER_MODEL + boxerId), pos.position, pos.rotation, pos);
        return BoxerSkin.BuildBind(boxerGo, boxerId);
    }
}
