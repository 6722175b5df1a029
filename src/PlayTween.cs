using UnityEngine;

public class PlayTween : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Each enable swaps the tween for a fresh copy played from the start, so the animation replays
	/// whenever the object is shown.
	/// </summary>
	void OnEnable(){
		if (GetComponent<TweenPosition> ()) {
			// Needs an Image component, or this throws.
			GetComponent<UnityEngine.UI.Image>().enabled=false;
			TweenPosition tempTP = GetComponent<TweenPosition> ();
			transform.position = tempTP.from;
			GetComponent<UnityEngine.UI.Image>().enabled=true;
			TweenPosition tempPT = gameObject.AddComponent<TweenPosition> ();
			tempPT.from = tempTP.from;
			tempPT.to = tempTP.to;
			tempPT.animationCurve=tempTP.animationCurve;
			tempPT.duration=tempTP.duration;
			tempPT.delay=tempTP.delay;
			tempPT.onFinished=tempTP.onFinished;
			tempPT.PlayForward();
			// Only the copy remains, ready to be replaced on the next enable.
			Destroy(tempTP);
		}
		if (GetComponent<TweenScale> ()) {
			GetComponent<UnityEngine.UI.Image>().enabled=false;
			TweenScale tempTP = GetComponent<TweenScale> ();
			transform.localScale = tempTP.from;
			GetComponent<UnityEngine.UI.Image>().enabled=true;
			TweenScale tempPT = gameObject.AddComponent<TweenScale> ();
			tempPT.from = tempTP.from;
			tempPT.to = tempTP.to;
			tempPT.animationCurve=tempTP.animationCurve;
			tempPT.duration=tempTP.duration;
			tempPT.delay=tempTP.delay;
			tempPT.onFinished=tempTP.onFinished;
			tempPT.PlayForward();
			Destroy(tempTP);
		}
	}
}
