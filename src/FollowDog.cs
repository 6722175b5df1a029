/*
 * Keeps a character trailing the Player-tagged object. Beyond 15 units it walks toward it at 5
 * units per second with the speed parameter at 0.3; otherwise it stands still.
 */
using UnityEngine;

public class FollowDog : MonoBehaviour {
	Animator animator ;
	public Transform dog;
	Transform _transform;
	// Use this for initialization
	void Start () {
		dog = GameObject.FindGameObjectWithTag("Player").transform;
		animator = GetComponent<Animator>();
		_transform = GetComponent<Transform>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Vector3.Distance(_transform.position,dog.position) > 15)
		{
			animator.SetFloat("speed",.3f);
			_transform.LookAt(dog.position);
			_transform.Translate(0,0,Time.deltaTime*5f);
			
		}	
		else
		{
			animator.SetFloat("speed",0);
			
		}
	}
}
