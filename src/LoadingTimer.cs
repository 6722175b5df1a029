/*
 * Handles a loading animation's events: it plays clips on this object's AudioSource, and at the
 * end it hides the parent, starts the music object and counts the run in a static counter.
 */
using UnityEngine;

public class LoadingTimer : MonoBehaviour {

	public GameObject SoundObj;
	public static int iterator= 0;
	AudioSource Audio;
	public AudioClip Sound;
	void Start () 
	{
        // After one finished run the counter is 1, so reloading this scene hides the animation at
        // once.
        if (iterator == 1)
        {
            gameObject.transform.parent.gameObject.SetActive(false);
		}
	}
	public void Sound1 ()
	{
		// Audio is assigned only here, so Sound2 and Stop need Sound1 to have run first.
		Audio = gameObject.GetComponent<AudioSource>();
		Audio.Play();
	}
	public void Sound2 ()
	{
		Audio.clip = Sound;
		Audio.Play ();
	}
	public void SlowVolume ()
	{
		audio.volume=0.3f;
	}
	public void Stop ()
	{
		Audio.Stop();  
	}
	public void EndAnimation ()
	{
		gameObject.transform.parent.gameObject.SetActive (false);
		SoundObj.SetActive (true);
		SoundObj.GetComponent<AudioSource> ().Play ();
		iterator++;
		print ("MenuCall1");
	}
}
