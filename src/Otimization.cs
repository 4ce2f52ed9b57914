using UnityEngine;

public class Otimization : MonoBehaviour {

	public GameObject[] obj;
	public int DisabledCount;

	public float DeltaTime = 0;
	public float fps;

	// Use this for initialization
	void Start () {
		DisabledCount = 0;
	}
	
	// Update is called once per frame
	void Update () {

		// Moving average of frame time that weights each new frame 1%.
		DeltaTime += (Time.deltaTime - DeltaTime) * 0.01f;
		fps = 1f / DeltaTime;

		// Disables at most 4 objects over the whole lifetime of this script.
		if (PlayerPrefs.HasKey("optimizationAI")) {
						if (PlayerPrefs.GetInt ("optimizationObj") == 1) {
								for (int v = 0; v < obj.Length; v++) {
										if (fps < 30 && fps != 30 && DisabledCount < 4) {
												obj [v].SetActive (false);
												DisabledCount++;
										}
								}
						}
		}
	}
}
