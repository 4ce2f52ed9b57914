using UnityEngine;

public class TimedSelfDestruct : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Calling this every frame reschedules the destroy, and the object is removed two seconds
        // after the first frame.
        Destroy(this.gameObject, 2f);

	}
}
