using UnityEngine;

public class SelectedDog : MonoBehaviour {
	public GameObject[] Dogs;

	// Use this for initialization
	void Awake () 
	{
		Dogs[AppController.DogNumber].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
