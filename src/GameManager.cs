using UnityEngine;
using System.Collections;

/// <summary>
/// The level's clock: counts levelTime down on scaled time while allowTimer is set and fails the
/// level when it runs out. LevelComplete and LevelFailed are started by name.
/// </summary>
public class GameManager : MonoBehaviour {

	public bool allowTimer = true;
	public float levelTime;
	public GameObject timerTickSound;

	void Update () {
		if(allowTimer)
		{
			levelTime -= Time.deltaTime;
			if(levelTime <= 0)
			{
				allowTimer = false;
				StartCoroutine("LevelFailed");
			}
		}
	}

	IEnumerator LevelComplete()
	{
		FindObjectOfType<UIController>().LevelComplete();
		yield break;
	}

	IEnumerator LevelFailed()
	{
		FindObjectOfType<UIController>().LevelFailed();
		yield break;
	}
}
