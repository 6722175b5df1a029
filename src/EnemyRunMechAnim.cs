/*
 * Animator-driven version of the fleeing enemy. It sets the Speed parameter once, then turns
 * toward the current waypoint each frame, and it never moves the transform itself. When caught is
 * set from outside, it makes the body kinematic, plays its sound if AppController.IsSound, and
 * sets the Fall parameter once.
 */
using UnityEngine;
using System.Collections;

public class EnemyRunMechAnim : MonoBehaviour {

		public GameObject cam;
	public bool caught;
	public bool fell;
	public bool startedRunning;
	public bool escaped;
	public Transform[] waypoints;
	public int previousTargetNumber;
	public int curretTargetNumber;
		Transform _transform;
	Transform dog;
	public bool dogSpotted;
	Animator animator ;
	// Use this for initialization
	void Start () {
		// Needs an object tagged "Player" at start, or this line throws.
		dog = GameObject.FindGameObjectWithTag("Player").transform;
		animator = GetComponent<Animator>();
		caught = false;
		fell = false;
		startedRunning = false;
		previousTargetNumber = 0;
		curretTargetNumber = 0 ;
		_transform = transform;
		dogSpotted = false;
	}
	
	// Update is called once per frame
	void Update () {
		EscapeRun();
	}
	void RandomRun()
	{
		if(!startedRunning)
		{
			animator.SetFloat("Speed",7.0f);
			startedRunning = true;
		}
		
		if(!caught)
		{
			if(!escaped)
			{
				_transform.LookAt(waypoints[curretTargetNumber]);
			}
		}
		else
		{
			GetComponent<AudioSource>().enabled = true;
			animator.SetBool("Fall",true);
			
		}
	}
	void EscapeRun()
	{
		if(!startedRunning)
		{
			animator.SetFloat("Speed",7.0f);
			startedRunning = true;
		}
		
		if(!caught)
		{
			if(!escaped)
			{
				_transform.LookAt(waypoints[curretTargetNumber]);
			}
		}
		else
		{
			
			// fell keeps the fall from restarting every frame while caught.
			if(!fell)
			{
				GetComponent<Rigidbody>().isKinematic = true;
				if(GetComponent<AudioSource>() && AppController.IsSound)
				{
					audio.Play();
				}
				animator.SetBool("Fall",true);
				fell = true;
			}
			
		}		
	}
	IEnumerator ThiefCaughtCam()
	{
		yield return new WaitForSeconds(2.0f);
		cam.SetActive(true);
	}
	void OnTriggerEnter(Collider col)
	{
		if(col.gameObject.CompareTag("Waypoint"))
		{
			if(curretTargetNumber < waypoints.Length - 1)
			{
				// Leaves only the current waypoint's BoxCollider enabled, so waypoints are reached
				// in order. This holds as long as only the first one starts enabled; with three
				// waypoints, index 2 hands back to 0.
				waypoints[curretTargetNumber].GetComponent<BoxCollider>().enabled = false;
				curretTargetNumber++;
				waypoints[curretTargetNumber].GetComponent<BoxCollider>().enabled = true;
			}
			else
			{
				waypoints[curretTargetNumber].GetComponent<BoxCollider>().enabled = false;
				curretTargetNumber = 0;
				waypoints[curretTargetNumber].GetComponent<BoxCollider>().enabled = true;
			}
		}
		if(col.gameObject.CompareTag("EscapePoint"))
		{
			// Disabling the escape point's collider makes it fire only once.
			col.gameObject.GetComponent<Collider>().enabled = false;
			escaped = true;
		}
	}
}
