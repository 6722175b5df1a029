/*
 * Moves the object forward at speedFactor units per second while steering at a point that slides
 * from the previous waypoint to the current one. Each trigger tagged Waypoint advances that pair.
 * After the last waypoint it wraps to index 0, or destroys itself when destroy is true.
 */
using UnityEngine;

public class RunCircles : MonoBehaviour {
	

	public bool destroy;
	
	public float speedFactor;
	
	public GameObject[] waypoint;
	
	public float i;
	
	public int previousWaypoint;
	
	public int currentWaypoint;
	
	// Use this for initialization
	void Start () {
		
		destroy = false;
		
		i = 0.0f;
		
		previousWaypoint = 0;
		
		currentWaypoint = 0;
	}
	
	// Update is called once per frame
	void Update () {

		i += 0.01f;
		
		// i is never clamped, but Lerp clamps it to 1, so after 100 frames the aim rests on the
		// current waypoint.
		transform.LookAt(Vector3.Lerp(waypoint[previousWaypoint].transform.position,waypoint[currentWaypoint].transform.position, i));
		
		transform.Translate(0, 0, speedFactor*Time.deltaTime);
	}
	
	void OnTriggerEnter(Collider col)
	{
		if (col.gameObject.CompareTag("Waypoint"))
		{
			if (currentWaypoint < waypoint.Length -1)
			{
				i = 0f;
				
				previousWaypoint = currentWaypoint;
				
				currentWaypoint = currentWaypoint + 1;
			}
			
			else
			{
				i = 0f;
				
				if (destroy)
				Destroy(gameObject);
				
				previousWaypoint = waypoint.Length - 1;
				
				currentWaypoint = 0;
			}
		}
	}
}
