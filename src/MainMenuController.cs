/*
 * Drives the menu screen. On start it sets the time scale back to 1, so a paused game runs again,
 * reads the unlocked-level count from PlayerPrefs and resets CurrentLevel to 0. It requests an
 * interstitial ad only when the loaded scene index is 0. Button handlers play the object's
 * AudioSource when AppController.IsSound is set, then load a scene, open a store page or replay
 * the panel tweens.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour {
	public GameObject loading;
	public GameObject[] MMPanel;
	public GameObject[] LSPanel;
	public int maxLevelsUnlocked;
	public GameObject[] levelsButt;
	// Use this for initialization
	void Start () {

		Time.timeScale=1;
		maxLevelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked");
		PlayerPrefs.SetInt ("CurrentLevel", 0);
		if(Application.loadedLevel==0)
		{
			callAds ();
		}
	
	}

	public void LSAnimation()
	{
		foreach(GameObject go in LSPanel)
		{
			go.GetComponent<EasyTween> ().OpenCloseObjectAnimation();
		}
	}

	public void MMAnimation()
	{
		foreach(GameObject go in MMPanel)
		{
			go.GetComponent<ActivateOnEnable> ().StartCoroutine("PlayTween");
		}


	}
	public void BackToMain()
	{
		Application.LoadLevel (0);
	}
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayButton()
	{
		if(AppController.IsSound)
		{
			this.gameObject.GetComponent<AudioSource>().Play();
		}
		Application.LoadLevel (9);
	}

	public void BackToMM()
	{
		if(AppController.IsSound)
		{
			this.gameObject.GetComponent<AudioSource>().Play();
		}
		LSAnimation ();
	}

	public void LoadLevel()
	{
		loading.SetActive(true);
		// Saves Swipe1.levelno under CurrentLevel before the scene change, which overwrites the 0
		// written in Start.
		PlayerPrefs.SetInt("CurrentLevel",Swipe1.levelno);
		Application.LoadLevel(8);
	}

	public void More()
	{
		if(AppController.IsSound)
		{
			this.gameObject.GetComponent<AudioSource>().Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000"); 

	}

	public void Rate()
	{
		if(AppController.IsSound)
		{
			this.gameObject.GetComponent<AudioSource>().Play();
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game"); 


	}

	void callAds()
	{
		AlternateAdCall.CallInterstitialAd("MainMenu");
	}
}
