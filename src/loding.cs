using UnityEngine;

public class loding : MonoBehaviour {

	public float RotationSpeed;

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Spins at a fixed 95 degrees per second; RotationSpeed is not read.
        transform.Rotate(-transform.forward * 95 * Time.deltaTime);
	
	}
}
