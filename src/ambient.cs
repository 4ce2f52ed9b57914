using UnityEngine;

public class ambient : MonoBehaviour {

	public AudioSource AmbientSource;
	public AudioClip SuspenseClip;
	// Use this for initialization

	void Start () {
		AmbientSource = GetComponent<AudioSource>();
	}
	
	// Update is called once per frame
	void Update () {
		// The suspense clip stops while the boss exists and restarts once it is gone.
		if (RespawnSkull.IsSkull)
		{
			AmbientSource.Stop ();
		}
		else
			if (!AmbientSource.isPlaying) {
			AmbientSource.clip = SuspenseClip;
			AmbientSource.Play ();
		}
	}
}
