using UnityEngine;

/// <summary>
/// The guide arrow: turns toward target[i] every frame.
/// </summary>
public class LookAt : MonoBehaviour {

	public GameObject[] target;
	public int i;

	void Update () {
		transform.LookAt(target[i].transform);
	}
}
