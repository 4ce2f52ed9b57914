using UnityEngine;

public class particleOtme : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // When object optimisation is on, the object is destroyed on its first frame.
        if (PlayerPrefs.HasKey("optimizationObj") && PlayerPrefs.GetInt("optimizationObj") == 1)
            Destroy(this.gameObject);

	}
}
