using UnityEngine;

public class DestroyOnFlag : MonoBehaviour {

	public bool destroy;


    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        if(destroy)
        {
            // Once the flag is set, every frame reschedules the destroy, so removal happens ten
            // seconds after the flag is first seen.
            Destroy(this.gameObject, 10);
        }
	
	}
}
