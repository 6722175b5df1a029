/*
 * Drives level and dog selection. Clicking a level stores its label text and switches to the dog
 * panel. Dogs 1 to 3 unlock through the PlayerPrefs flags Dog1 to Dog3, which UnLockBtn sets. Next
 * loads the stored level by name.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class SelectionMenu : MonoBehaviour 
{
	public GameObject[] Circles;
	public GameObject[] DogsDescription;
	public GameObject[] DogLocks;
	string levelName;
	public GameObject[] UnLockBtns;
	public GameObject LevelSelect;
	public GameObject DogSelection;
	public GameObject Nextbtn;
	public GameObject Loading;

	public GameObject[] Dogs;
	// Use this for initialization
	void Start () 
	{
		// Dog 0 is the default, because only indexes 1 to 3 have unlock flags.
		AppController.DogNumber = 0;

		if (PlayerPrefs.GetInt ("Dog1") == 1) 
		{
			DogLocks[1].SetActive(false);
			Nextbtn.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Dog2") == 1) 
		{
			DogLocks[2].SetActive(false);
			Nextbtn.SetActive (true);
		}
		if (PlayerPrefs.GetInt ("Dog3") == 1) 
		{
			DogLocks[3].SetActive(false);
			Nextbtn.SetActive (true);
		}
	}
	public void Click (GameObject Sender)
	{
		// The first child's Text doubles as the scene name that nextBtn loads.
		levelName = Sender.transform.GetChild(0).GetComponent<Text> ().text;
		DogSelection.SetActive (true);
		LevelSelect.SetActive (false);
	}
	public void SelectDog (int num)
	{	
		// A locked dog is still displayed, but DogNumber keeps the last unlocked choice.
		if (!DogLocks [num].activeInHierarchy) {
			AppController.DogNumber = num;
		}

		foreach (var item in DogsDescription) 
		{
			item.SetActive(false);
		}
		foreach (var item in Circles) {
			item.SetActive(false);
		}
		foreach (var item in Dogs) 
		{
			item.SetActive(false);
		}
		Dogs [num].SetActive (true);
		Circles [num].SetActive (true);

		if (PlayerPrefs.GetInt ("Dog1") == 1) 
		{
			UnLockBtns[1].SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Dog2") == 1) 
		{
			UnLockBtns[2].SetActive(false);
		}
		if (PlayerPrefs.GetInt ("Dog3") == 1) 
		{
			UnLockBtns[3].SetActive(false);
		}

		DogsDescription [num].SetActive (true);
		// Next is hidden while the shown dog still has an active unlock button, for example dog 2
		// when Dog2 is not 1.
		if (UnLockBtns [num].activeInHierarchy) {
			Nextbtn.SetActive (false);
		} else {
			Nextbtn.SetActive(true);
		}
	}
	public void backBtn(int Type)
	{
		// Type 0 goes back to scene 0, Type 1 returns to the level list, and other values do
		// nothing.
		if (Type==0) {
			Application.LoadLevel(0);
		}else if(Type == 1)
		{
			DogSelection.SetActive (false);
			LevelSelect.SetActive (true);
		}
	}
	public void nextBtn ()
	{
        SelteMex.MelrovikAds.getInterestitial("Loading");
        Loading.SetActive (true);
		Application.LoadLevel (levelName);
	}
}
