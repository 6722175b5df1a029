/*
 * Replays tweens each time the object is enabled. The first TweenPosition and the first TweenScale
 * found are each replaced by a newly added copy with the same settings, which starts playing
 * forward from its from value. The two types are handled separately, and each branch needs a UI
 * Image on the same object.
 */
using UnityEngine;

public class PlayTween : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnEnable(){
		if (GetComponent<TweenPosition> ()) {
			GetComponent<UnityEngine.UI.Image>().enabled=false;
			TweenPosition oldTween = GetComponent<TweenPosition> ();
			// Snapping to from first means the new tween starts at its beginning, not where the
			// old one stopped.
			transform.position = oldTween.from;
			GetComponent<UnityEngine.UI.Image>().enabled=true;
			TweenPosition newTween = gameObject.AddComponent<TweenPosition> ();
			newTween.from = oldTween.from;
			newTween.to = oldTween.to;
			newTween.animationCurve=oldTween.animationCurve;
			newTween.duration=oldTween.duration;
			newTween.delay=oldTween.delay;
			newTween.onFinished=oldTween.onFinished;
			newTween.PlayForward();
			// The old tween is destroyed so that only the fresh copy stays on the object.
			Destroy(oldTween);
		}
		if (GetComponent<TweenScale> ()) {
			GetComponent<UnityEngine.UI.Image>().enabled=false;
			TweenScale oldTween = GetComponent<TweenScale> ();
			transform.localScale = oldTween.from;
			GetComponent<UnityEngine.UI.Image>().enabled=true;
			TweenScale newTween = gameObject.AddComponent<TweenScale> ();
			newTween.from = oldTween.from;
			newTween.to = oldTween.to;
			newTween.animationCurve=oldTween.animationCurve;
			newTween.duration=oldTween.duration;
			newTween.delay=oldTween.delay;
			newTween.onFinished=oldTween.onFinished;
			newTween.PlayForward();
			Destroy(oldTween);
		}
	}
}
