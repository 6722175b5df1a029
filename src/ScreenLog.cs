using SelteMex;
using UnityEngine;

public class ScreenLog : MonoBehaviour {
	
	// Use this for initialization
	public string name;
	void Awake () 
	{
		MelrovikAds.logScreen(name);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
