// The boot scene (0) and the main menu scene (2): the objects their scene files hold.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
    // Scene 0: the splash image and FirstIn, which loads the menu.
    static void Boot()
    {
        // The splash Image sits under a Canvas; FirstIn receives the child object that holds the
        // Image, not the Image component.
        var canvas = new GameObject("SplashCanvas");
        canvas.AddComponent<Canvas>();
        var splash = Child(canvas, "LorroFenSpashImg");
        splash.AddComponent<Image>();

        var go = new GameObject("FirstIn");
        // FirstIn is added while its object is inactive, and the object is activated only after
        // LorroFenSpashImg is set. Unity defers Awake until activation, so FirstIn's Awake already
        // sees the splash object.
        go.SetActive(false);
        go.AddComponent<FirstIn>().LorroFenSpashImg = splash;
        go.SetActive(true);
    }

    // Scene 2: the menu and ready cameras, the boxer display positions, MainMenuStartIn; the test panel.
    static void MainMenu()
    {
        var cameraMain = new GameObject("CameraMain");
        cameraMain.AddComponent<Camera>();
        var anim = cameraMain.AddComponent<Animation>();
        // The two clips have no curves; they exist so that playing by the MainMenuCamera clip
        // names finds a clip of that name.
        anim.AddClip(new AnimationClip { name = MainMenuCamera.ANIM_NAME_SHOW_VIEW }, MainMenuCamera.ANIM_NAME_SHOW_VIEW);
        anim.AddClip(new AnimationClip { name = MainMenuCamera.ANIM_NAME_BACK_ORIGINAL_VIEW }, MainMenuCamera.ANIM_NAME_BACK_ORIGINAL_VIEW);
        var cameraReady = new GameObject("CameraReady");
        cameraReady.AddComponent<Camera>();

        var stage = new GameObject("BoxerStage");
        Transform mainPos = Child(stage, "BoxerMainPos").transform, bluePos = Child(stage, "BoxerBluePos").transform, redPos = Child(stage, "BoxerRedPos").transform;
        // Blue and red stand 3 units apart (x = -1.5 and x = 1.5) at z = 10, and red is turned
        // half a turn about the vertical axis.
        bluePos.localPosition = new Vector3(-1.5f, 0, 10);
        redPos.localPosition = new Vector3(1.5f, 0, 10);
        redPos.localRotation = Quaternion.Euler(0, 180, 0);

        var go = new GameObject("MainMenuStartIn");
        go.SetActive(false);
        var startIn = go.AddComponent<MainMenuStartIn>();
        startIn.BoxerMainPos = mainPos;
        startIn.BoxerBluePos = bluePos;
        startIn.BoxerRedPos = redPos;
        startIn.CameraMain = cameraMain.GetComponent<Camera>();
        startIn.CameraReady = cameraReady.GetComponent<Camera>();
        go.SetActive(true);

        var testCanvas = new GameObject("TestCanvas");
        testCanvas.AddComponent<Canvas>();
        var testGo = Child(testCanvas, "TestMode");
        // TestMode is built the same way, inactive until every private field below is set.
        testGo.SetActive(false);
        // Test mode is on only when BOXINGCLUB_TESTMODE is exactly "1"; an unset variable reads as
        // null and gives false.
        Set(testGo.AddComponent<TestModeSwitch>(), "_isOpenTestMode", Environment.GetEnvironmentVariable("BOXINGCLUB_TESTMODE") == "1");
        var testMode = testGo.AddComponent<TestMode>();
        var dialog = Child(testGo, "TestDialog");
        Set(testMode, "g_TestDialog", dialog);
        Set(testMode, "b_TestModeSwitch", Child(testGo, "BtnTestMode").AddComponent<Button>());
        Set(testMode, "b_TestAddEnergy", Child(dialog, "BtnAddEnergy").AddComponent<Button>());
        Set(testMode, "b_TestAddMoney", Child(dialog, "BtnAddMoney").AddComponent<Button>());
        Set(testMode, "b_TestAddRank", Child(dialog, "BtnAddRank").AddComponent<Button>());
        Set(testMode, "b_TestAddLevel", Child(dialog, "BtnAddLevel").AddComponent<Button>());
        testGo.SetActive(true);
    }

    /// <summary>
    /// SetParent with false keeps the new object's default local position and rotation instead of
    /// keeping its world placement.
    /// </summary>
    static GameObject Child(GameObject parent, string name)
    {
        var go = new GameObject(name);
        go.transform.SetParent(parent.transform, false);
        return go;
    }

    // A serialized private field, as the scene file sets it.
    static void Set(object target, string field, object value)
    {
        // The field must be a private instance field with exactly this name on the target's
        // runtime type. Its value is written by reflection, the way a loaded scene file writes it.
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
    }
}
