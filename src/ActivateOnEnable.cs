using UnityEngine;
using System.Collections;

public class ActivateOnEnable : MonoBehaviour {

public float delaySec;
public EasyTween EasyTweenStart;

	void OnEnable () {
	
		StartCoroutine("PlayTween");
	}
	
	/// <summary>
	/// Runs each time the object is enabled.
	/// </summary>
	public IEnumerator PlayTween() 
	{
		yield return new WaitForSeconds(delaySec);
		EasyTweenStart.OpenCloseObjectAnimation();
	}
}
