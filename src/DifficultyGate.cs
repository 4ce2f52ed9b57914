using UnityEngine;

public class DifficultyGate : MonoBehaviour {

	// Use this for initialization
	void Start () 
    {
        // Difficulty levels 0 and 1 remove this object at start; a missing key keeps it.
        if (PlayerPrefs.HasKey("difficulty") && PlayerPrefs.GetInt("difficulty") < 2)
            Destroy(this.gameObject,0);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
