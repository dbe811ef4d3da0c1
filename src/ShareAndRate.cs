/*
 * Backs the sharing and rating buttons. Every public handler except the empty iOS one and
 * RateUsAndQuit first logs an analytics event. It then passes a message to a social share helper,
 * builds an Android send intent through JNI in a coroutine, or opens the store page. Level
 * messages combine LevelManager's star count with GameManager's current level and world.
 */
using System;
using UnityEngine;
using System.Collections;
using UnionAssets.FLE;
using SA.Common.Pattern;

public class ShareAndRate : MonoBehaviour
{
    private string subject = "Construction Crew 3D for Android";
    private string body = "Check out CONSTRUCTION CREW 3D for Android: https://play.google.com/store/apps/details?id=de.alderen.cc3d";


    public void ShareTwitterInLevel()
	{
		string bodylevel = "I just reached " + LevelManager.Instance.levelStars +  " stars in level "+GameManager.Instance().currentLevel+" world "+GameManager.Instance().currentWorld+"! " + body + "#CC3D";
		// For world 2 and level 5 the label is "World_2Level_5". The value is the seconds since
		// the level loaded, truncated, so 12.7 becomes 12.
		SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Action", "ShareTwitter", "World_"+GameManager.Instance().currentWorld + "Level_" +GameManager.Instance().currentLevel	,(long)Time.timeSinceLevelLoad	);
		UM_ShareUtility.TwitterShare(bodylevel);
    }

    public void ShareFacebookInLevel()
	{
		string bodylevel = "I just reached " + LevelManager.Instance.levelStars +  " stars in level "+GameManager.Instance().currentLevel+" world "+GameManager.Instance().currentWorld+"! " + body;
		SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Action", "ShareFacebook", "World_"+GameManager.Instance().currentWorld + "Level_" +GameManager.Instance().currentLevel	,(long)Time.timeSinceLevelLoad	);
		UM_ShareUtility.FacebookShare(bodylevel);
    }

    public void OnAndroidTextSharingClick() {
		SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Action", "Share", "World_"+GameManager.Instance().currentWorld + "Level_" +GameManager.Instance().currentLevel	,(long)Time.timeSinceLevelLoad	);
        StartCoroutine(ShareAndroidText());
    }

    IEnumerator ShareAndroidText() {
        // Resumes at the end of the frame in which the click was handled, and only then builds the
        // intent.
        yield return new WaitForEndOfFrame();

        //create intent for action send 
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        // Android's Intent setters return the intent itself, so each call is typed as returning an
        // AndroidJavaObject even though the result is discarded.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);

        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);


        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        // The chooser is started from Unity's current Android activity, read from the player
        // class's static field.
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            // Wrapping the send intent in a chooser titled "Share Via" lets the user pick the
            // target app.
            AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
            currentActivity.Call("startActivity", jChooser);
    }


    public void OnSharingLevelClick() {
		SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Action", "ShareLevel", "World_"+GameManager.Instance().currentWorld + "Level_" +GameManager.Instance().currentLevel	,(long)Time.timeSinceLevelLoad	);
        StartCoroutine(ShareAndroidTextLevel());
    }

    IEnumerator ShareAndroidTextLevel() {
        yield return new WaitForEndOfFrame();

        //create intent for action send 
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);

        // Same intent as the plain share, except that the text is the level achievement line,
        // built like the in-level social messages but without the hashtag.
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), "I just reached " + LevelManager.Instance.levelStars +  " stars in level "+GameManager.Instance().currentLevel+" world "+GameManager.Instance().currentWorld+"! " + body);


        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");

            AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, "Share Via");
            currentActivity.Call("startActivity", jChooser);
    }

    public void OniOSTextSharingClick() {
    }


	public void RateUs()
	{
		SA.Common.Pattern.Singleton<AndroidGoogleAnalytics>.instance.SendEvent("Action", "RateUs", "World_"+GameManager.Instance().currentWorld + "Level_" +GameManager.Instance().currentLevel	,(long)Time.timeSinceLevelLoad	);
        Application.OpenURL("market://details?id=de.alderen.cc3d");
    }


	public void RateUsAndQuit()
	{
		Application.OpenURL("market://details?id=de.alderen.cc3d");
		// Quitting runs 0.1 s after the store link is requested, through a LeanTween delayed call
		// rather than in the same call.
		LeanTween.delayedCall(0.1f,Quit);
    }

	void Quit()
	{
		Application.Quit();
	}


}
