/*
 * Runs the main menu. On start it restores the music object after the loading animation, flips the
 * static Feedback flag, requests an interstitial and polls Chartboost until one shows. Its buttons
 * open store pages, slide the settings and feedback panels with tweens, switch sound and music on
 * the shared SoundObj AudioSource, and pause through the time scale. Play shows a loading image,
 * then loads scene index 1 three seconds later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Security;
using System.Collections.Generic;
using ChartboostSDK;

public class MainMenu : MonoBehaviour
{
	public GameObject PlayObj;
	public Sprite On;
	public Sprite Off;
	public GameObject SettingPop;
	public GameObject SoundObj;
	public GameObject FeedbackPop;
	public GameObject LoadingImg;
    public static bool Feedback = false;
	void Start ()
	{
        // A nonzero counter means the loading animation already ended once, and EndAnimation
        // started this object then.
        if (LoadingTimer.iterator != 0)
        {
            SoundObj.SetActive(true);
        }
        // Ads Calling
        if (Feedback == true)
        {
            Feedback = false;
        }
        else
        {
            Feedback = true;
        }
        AlternateAdCall.CallInterstitialAd("MainMenu");
        // The first poll runs after 0.1 s, then every 0.4 s; callChartAds cancels itself once an
        // ad shows, so each Start shows at most one Chartboost interstitial.
        InvokeRepeating("callChartAds", 0.1f, 0.4f);

    }
    void callChartAds()
    {
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
			Chartboost.showInterstitial(CBLocation.Default);
			CancelInvoke("callChartAds");
		}
		else 
		{
			// While none is available, each tick asks for another to be cached.
			Chartboost.cacheInterstitial(CBLocation.Default);
		}
    }
	public void Play ()
	{
        LoadingImg.SetActive(true);
		AlternateAdCall.CallInterstitialAd ("LevelSelection");
		StartCoroutine(wait());
		
	}
	IEnumerator wait(){
		// The loading image set in Play stays visible for these 3 s before scene index 1 loads.
		yield return new WaitForSeconds(3f);
		Application.LoadLevel(1);
		
	}
	
	public void RateUs ()
	{
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.policedog");

	}
	public void MoreGame ()
	{
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}
	public void SoundBtn (GameObject obj)
	{
		// SoundBtn and MusicBtn both stop or start the same SoundObj source and differ only in
		// which AppController flag they flip.
		if (AppController.IsSound == true) {
			obj.GetComponent<Image> ().sprite = Off;
			if(SoundObj.GetComponent<AudioSource>().isPlaying == true)
			{
                SoundObj.GetComponent<AudioSource>().Stop();
			}
			AppController.IsSound = false;
		} else {
			obj.GetComponent<Image> ().sprite = On;
			if(SoundObj.GetComponent<AudioSource>().isPlaying == false)
			{
                SoundObj.GetComponent<AudioSource>().Play();
			}
			AppController.IsSound = true;
		}
	}
	public void MusicBtn (GameObject obj)
	{
		if (AppController.IsMusic == true) {
			obj.GetComponent<Image> ().sprite = Off;
			if(SoundObj.GetComponent<AudioSource>().isPlaying == true)
			{
                SoundObj.GetComponent<AudioSource>().Stop();
			}
			AppController.IsMusic = false;
		} else {
			obj.GetComponent<Image> ().sprite = On;
			if(SoundObj.GetComponent<AudioSource>().isPlaying == false)
			{
                SoundObj.GetComponent<AudioSource>().Play();
			}
			AppController.IsMusic = true;
		}
	}
	public void CrossBtn ()
	{
        SettingPop.GetComponent<TweenPosition>().PlayReverse();
        PlayObj.GetComponent<TweenPosition>().PlayForward();
	}
	public void LaterBtn ()
	{
        FeedbackPop.GetComponent<TweenPosition>().PlayReverse();
        PlayObj.GetComponent<TweenPosition>().PlayForward();
	}
	public void SettingsBtn ()
	{
        SettingPop.GetComponent<TweenPosition>().PlayForward();
        PlayObj.GetComponent<TweenPosition>().PlayReverse();
	}
	public void ChangeTimeScale ()
	{
		// Only 0 and 1 are swapped; any other time scale is left unchanged.
		if (Time.timeScale==0) {
			Time.timeScale=1;
		}else if(Time.timeScale==1){
			Time.timeScale=0;
		}
	}
}
