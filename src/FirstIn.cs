/*
 * Runs at startup: builds the SDK manager, picks Chinese or English from the system language on
 * first launch only, cancels local notifications and schedules two repeating ones, then loads
 * scene index 2 at once.
 */
using UnityEngine;

public class FirstIn:MonoBehaviour
{
	const int SPLASH_TIME = 2;

	public GameObject LorroFenSpashImg;

	void Start(){

		AlneNorSdkManager.Instance.Build ();
		// The first-launch flag is cleared after the language is chosen, so later launches keep
		// whatever language is already set.
		if (PlayerPrefsTools.IsFirstIn) {
			SystemLanguage systemLanguage = Application.systemLanguage;
			if (systemLanguage == SystemLanguage.Chinese
				|| systemLanguage == SystemLanguage.ChineseSimplified
				|| systemLanguage == SystemLanguage.ChineseTraditional) {
				LanguageManager.Instance.ChangeLanguageType(LanguageType.Chinese);
			} else {
				LanguageManager.Instance.ChangeLanguageType(LanguageType.English);
			}
			PlayerPrefsTools.SetIsFirstIn (false);
		}

        LocalNotificationHelper.CancleAllNotification();

        OverseasSplash();


        LocalNotificationHelper.ShowNotificationRepeated("BoxingClub", "Your boxer is ready,Let's take part in the game!", 12, 20, 0, 24 * 3600);
        LocalNotificationHelper.ShowNotificationRepeated("BoxingClub", "Your boxer is ready,Let's take part in the game!", 19, 50, 0, 24 * 3600);
    }


    /// <summary>
    /// Shows the splash image and loads scene 2 after SPLASH_TIME through a delayed timer call, not
    /// at once.
    /// </summary>
    void InLandSplash(){
		LorroFenSpashImg.gameObject.SetActive (true);
		
	    UITimerManager.Instance.AddDelayInvoke (SPLASH_TIME,() => {
			SceneMoudle.SceneManager.Instance.LoadSceneByIndex(2);
		});
	}
	void OverseasSplash(){
		LorroFenSpashImg.gameObject.SetActive (false);
       
		SceneMoudle.SceneManager.Instance.LoadSceneByIndex(2);
	}

}
