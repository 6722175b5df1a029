using UnityEngine;

public class PlaySound : MonoBehaviour {


	// Use this for initialization
	void Awake () 
	{
		if (AppController.IsSound == true) 
		{
			gameObject.GetComponent<AudioSource>().Play();		
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
