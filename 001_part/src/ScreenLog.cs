using SelteMex;
using UnityEngine;

public class ScreenLog : MonoBehaviour {
	
	// Use this for initialization
	public string name;
	void Awake () 
	{
		TenlogixAds.logScreen(name);
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
}
