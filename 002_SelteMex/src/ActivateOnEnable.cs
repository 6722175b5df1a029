using UnityEngine;
using System.Collections;

public class ActivateOnEnable : MonoBehaviour {

public float delaySec;
public EasyTween EasyTweenStart;

	// Use this for initialization
	void Start () {
	
		StartCoroutine("PlayTween");
	}
	
	/// <summary>
	/// Runs once after Start, so re-enabling won't replay it.
	/// </summary>
	public IEnumerator PlayTween() 
	{
		yield return new WaitForSeconds(delaySec);
		EasyTweenStart.OpenCloseObjectAnimation();
	}
}
