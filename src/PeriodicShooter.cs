/*
 * Spawns a copy of obj at this object's position and rotation whenever more than five seconds of
 * frame time have built up.
 */
using UnityEngine;

public class PeriodicShooter : MonoBehaviour {
	public float TimeAtirar;
	public GameObject obj;

	void Start () {
	
	}
	

	void Update () {
		TimeAtirar += Time.deltaTime;
		if (TimeAtirar > 5.0f) {
			Instantiate (obj,transform.position,transform.rotation);
			TimeAtirar =0;
		}
	}
}
