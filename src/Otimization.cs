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

		// DeltaTime is never reset, so fps keeps falling. It drops below 30 after about 3.3 s of
		// play.
		DeltaTime += Time.deltaTime * 0.01f;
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
