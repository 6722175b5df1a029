/*
 * Moves a legacy-Animation enemy around a loop of waypoints. Every frame it faces the current
 * waypoint and walks forward at 8 units per second until caught or escaped. Waypoint triggers
 * advance the index and wrap to 0, and an EscapePoint stops movement for good. Once caught is set
 * from outside, the fall clip plays once on a kinematic body, and in build indices 2 and 5 a
 * camera is enabled after 2 s.
 */
using UnityEngine;
using System.Collections;

public class EnemyRun : MonoBehaviour {

	public GameObject cam;
	public bool caught;
	public bool fell;
	public bool startedRunning;
	public bool escaped;
	public Transform[] waypoints;
	public int previousTargetNumber;
	public int curretTargetNumber;
	Transform _transform;
	public Transform dog;
	public bool dogSpotted;
	// Use this for initialization
	void Start () {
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
		animation.clip = animation["running_inPlace"].clip;
		animation.Play();
		startedRunning = true;
		}
		
		if(!caught)
		{
			if(!escaped)
			{
			_transform.LookAt(waypoints[curretTargetNumber]);
			_transform.Translate(0,0,20 * Time.deltaTime);
			}
		}
		else
		{
			GetComponent<AudioSource>().enabled = true;
			animation.clip = animation["fall_flat"].clip;
			animation.Play();
			
		}
	}
	void EscapeRun()
	{
		if(!startedRunning)
		{
		animation.clip = animation["run"].clip;
		animation.Play();
		startedRunning = true;
		}
		
		if(!caught)
		{
			if(!escaped)
			{
			_transform.LookAt(waypoints[curretTargetNumber]);
			// At 60 frames per second this is about 0.13 units per frame.
			_transform.Translate(0,0,8 * Time.deltaTime);
			}
		}
		else
		{
			
			if(!fell)
			{
				GetComponent<Rigidbody>().isKinematic = true;
				if(GetComponent<AudioSource>())
				{
				audio.Play();
				}
			animation.clip = animation["fall"].clip;
			animation.wrapMode = WrapMode.Once;
			animation.Play();
			fell = true;
			}
			// Runs every frame while caught, starting a new coroutine each time; each one enables
			// the same camera.
			if(Application.loadedLevel ==2 || Application.loadedLevel ==5)
			StartCoroutine(ThiefCaughtCam());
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
			// With three waypoints, reaching index 2 wraps back to 0.
			if(curretTargetNumber < waypoints.Length - 1)
			{
			curretTargetNumber++;
			}
			else
			{
			curretTargetNumber = 0;
			}
		}
		if(col.gameObject.CompareTag("LastWaypoint"))
		{
			// Disabling the marker's collider makes it count only once.
			col.gameObject.GetComponent<Collider>().enabled = false;
			curretTargetNumber++;
		}
		if(col.gameObject.CompareTag("EscapePoint"))
		{
			col.gameObject.GetComponent<Collider>().enabled = false;
			escaped = true;
		}
	}
}
