using UnityEngine;

public class credits : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	    
		// Any left click or tap returns to Menu.
		if (Input.GetKeyDown(KeyCode.Mouse0))
			{
				Application.LoadLevel("Menu");
			}
	}
}
