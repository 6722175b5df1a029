using UnityEngine;

public class Unlockedlevels : MonoBehaviour {

	public GameObject[] Locks;
	int unlocks;
	// Use this for initialization
	void Start ()
	{
		unlocks = PlayerPrefs.GetInt ("UnLockedLevels",1);
		print ("unlocks selection " + unlocks);

		for (int i = 0; i < unlocks; i++) {
			Locks[i].SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
