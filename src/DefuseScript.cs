/*
 * Fills a progress image each frame. Once it is full, it completes the level, stops the
 * policeman's planting animation, and hides the bomb, the button and itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class DefuseScript : MonoBehaviour {

	public GameObject defuseButton;
	public Image _image;
	public UIController uiController;
	public bool isDefused;
	public GameObject PoliceMan;
	public GameObject Bomb;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if(!isDefused)
		_image.fillAmount += 0.009f;
		// fillAmount is clamped to 0..1, so the last step lands exactly on 1.
		if(_image.fillAmount == 1f)
		{
			isDefused = true;
			uiController.LevelComplete();
			PoliceMan.GetComponent<Animator>().SetBool("PlantBomb",false);
			// Runs on uiController because deactivating this object below would stop coroutines
			// started on it.
			uiController.StartCoroutine(RemoveAnimator());
			Bomb.SetActive(false);
			defuseButton.SetActive(false);
			gameObject.SetActive(false);
			gameObject.GetComponent<AudioSource>().Stop();
		}
	}
	IEnumerator RemoveAnimator()
	{
		yield return new WaitForSeconds(1.0f);
		Destroy(PoliceMan.GetComponent<Animator>());
	}
}
