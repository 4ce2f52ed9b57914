/*
 * Spins a life pickup and pulls it toward the Player-tagged object every frame. On touching the
 * player, it adds one potion to bovLife, spawns a hit effect and destroys itself.
 */
using UnityEngine;

public class LifePickup : MonoBehaviour {
	public float SpeedLife;
	public GameObject HitEffect;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame

	void Update () {
		transform.Rotate(0, 0, 90 * Time.deltaTime);
		// Lerp with a fixed fraction per frame: SpeedLife 0.1 closes 10% of the remaining gap each
		// frame, so the pull is faster at higher frame rates.
		transform.position = Vector3.Lerp(transform.position, GameObject.FindGameObjectWithTag("Player").transform.position, SpeedLife);
	}

	void OnTriggerEnter(Collider hit) {
				if (hit.transform.tag == "Player") {
						hit.transform.GetComponent<Player> ().bovLife++;
						Instantiate (HitEffect, transform.position, transform.rotation);
						Destroy (gameObject);
				}
		}
}
