/*
 * Turns the object to face the bomb and sets its animator's Speed parameter to 4 while it is
 * farther than distance. On the first frame within range, hasReached latches, so the walking
 * branch never runs again. From then until defuseSplash reports the bomb defused, it swaps the
 * in-game UI for the defuse button, stops the animation and sets PlantBomb.
 */
using UnityEngine;
using System.Collections;

public class GetToBomb : MonoBehaviour {

	public GameObject UI_inGame;
	public GameObject UI_defuseButton;
	private Animator animator;
	public Transform bomb;
	private Transform _transform;
	public float distance;
	public GameObject DefuseText;
	public DefuseScript defuseSplash;
	public AudioSource defuseSound;
	public bool hasReached;
	private bool canDefuseText=true;
	private bool canPlayDefuse=true;
	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator> ();
		_transform = GetComponent<Transform> ();
	}

	IEnumerator DisableDefuseText(){
		yield return new WaitForSeconds(2.0f);
		DefuseText.SetActive (false);
	}

	// Update is called once per frame
	void Update () {
	
		if (Vector3.Distance (_transform.position, bomb.position) > distance && !hasReached) {
			_transform.LookAt(bomb.position);
			// Keeps only the yaw from LookAt so the body stays upright when the bomb sits higher
			// or lower.
			_transform.eulerAngles = new Vector3(0,_transform.eulerAngles.y,0);
			animator.SetFloat("Speed",4.0f);
		}
		else if(!defuseSplash.isDefused){
			hasReached = true;
			UI_inGame.SetActive(false);
			UI_defuseButton.SetActive(true);
			// The two flags make the text and the sound fire once, although this branch repeats
			// every frame.
			if(canDefuseText){
				canDefuseText=false;
				if(DefuseText)
					DefuseText.SetActive(true);
			}
			if(canPlayDefuse)
			{
				canPlayDefuse=false;
				defuseSound.Play();
			}
			animator.SetFloat("Speed",0.0f);
			animator.SetBool("PlantBomb",true);
		}
	}
}
