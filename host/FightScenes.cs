// The match scene (3) and the practice scene (4): the objects their scene files hold.
using UnityEngine;

public static partial class Scenes
{
    static void Match() { Fight(CompetitionType.General); }

    static void Practice() { Fight(CompetitionType.Practice); }

    // The ring's two corners (close enough that a fist's hit box reaches the other boxer's), the battle and
    // score-board cameras, the gesture object, the KO spotlight, the audience's flash spots, the fight's start.
    static void Fight(CompetitionType competitionType)
    {
        var cameraBattle = new GameObject("CameraBattle").AddComponent<Camera>();
        var boardGo = new GameObject("CameraScoreBoard");
        boardGo.SetActive(false);
        boardGo.AddComponent<Camera>();
        var cameraScoreBoard = boardGo.AddComponent<CameraScoreBoard>();
        cameraScoreBoard.CameraBattle = cameraBattle;
        boardGo.SetActive(true);

        var ring = new GameObject("Ring");
        Transform bluePos = Child(ring, "BoxerBluePos").transform, redPos = Child(ring, "BoxerRedPos").transform;
        redPos.localPosition = new Vector3(0, 0, 0.3f);
        redPos.localRotation = Quaternion.Euler(0, 180, 0);

        var easyTouch = new GameObject("EasyTouch").AddComponent<EasyTouch>();
        var spotLight = new GameObject("KoSpotLight");
        spotLight.transform.position = new Vector3(0, 6, 0);
        spotLight.SetActive(false);
        var koSpotLight = spotLight.AddComponent<KoSpotLight>();

        var audience = new GameObject("Audience");
        for (int i = 0; i < 3; i++)
        {
            Child(audience, "CameraFlashPos" + i).tag = "CameraFlashPos";
        }
        var flash = Child(audience, "CameraFlash").AddComponent<Animation>();
        flash.AddClip(new AnimationClip { name = "FlashLight" }, "FlashLight");

        var go = new GameObject("BattleStartIn");
        go.SetActive(false);
        var startIn = go.AddComponent<BattleStartIn>();
        startIn.CompetitionType = competitionType;
        startIn.BoxerBluePos = bluePos;
        startIn.BoxerRedPos = redPos;
        startIn.CameraScoreBoard = cameraScoreBoard;
        startIn.EasyTouch = easyTouch;
        startIn.KoSpotLight = koSpotLight;
        startIn.Audience = audience;
        go.SetActive(true);
    }
}
