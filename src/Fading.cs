using UnityEngine;

public class Fading : MonoBehaviour {

	public EasyTween EasyTweenStart;

	// Use this for initialization
	void Start () {

		// The fade plays once on Start, so EasyTweenStart must already be assigned.
		FadeInOut ();
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void FadeInOut(){
		EasyTweenStart.OpenCloseObjectAnimation ();
	}
}
