/*
 * Keeps itself across scene loads and initializes Unity Ads. ShowUnityVideo waits frame by frame
 * until an ad is ready, then shows it.
 */
using UnityEngine;
using System.Security;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Collections;
using UnityEngine.Advertisements;


public class UnityAdsSample : MonoBehaviour
{

	void Start()
	{
		DontDestroyOnLoad(gameObject);
		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID"); 
	}

	void Update()
	{
	}


	public void ShowUnityVideo()
	{
		StartCoroutine(ShowAdWhenReady());
	}

	IEnumerator ShowAdWhenReady()
	{
		while (!Advertisement.isReady(null))
			yield return null;

		Advertisement.Show();
	}

}
