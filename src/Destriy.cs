using UnityEngine;

public class Destriy : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

			// Lives one frame: an object carrying this is removed on its first Update.
			Destroy(gameObject, 0);
	
	}
}
