/*
 * A projectile that removes itself and spawns the Water effect when any collider enters its
 * trigger, first damaging and pushing the target if it is tagged Player or AI. The push always
 * points opposite to the projectile's own forward direction.
 */
using UnityEngine;

public class Bolha : MonoBehaviour {
	public GameObject Water;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider hit)
	{
		if(hit.transform.tag == "Player" || hit.transform.tag == "AI")
		{
			if(hit.transform.tag == "Player"){
				Player.vLife -= 30;
				hit.transform.GetComponent<Rigidbody>().AddForce(-transform.forward * 100, ForceMode.Impulse);
				Instantiate(Water, transform.position, transform.rotation);
			}
			// Damage depends on the AI's typeBarco: types 1, 2, 3 and 4 lose 1, 0.5, 0.3 and 0.2
			// lifeBarco and 100 times that in RealLife, with impulses of 300, 200, 100 and 50.
			// Other types take nothing. AI.Update treats lifeBarco at or below 0 as death, so a
			// type 1 boat with lifeBarco 2 dies on its second hit.
			if(hit.transform.tag == "AI")
			{
				if(hit.transform.GetComponent<AI>().typeBarco == 1){
					hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 1;
					hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - 100;
					Instantiate(Water, transform.position, transform.rotation);
					hit.transform.GetComponent<Rigidbody>().AddForce(-transform.forward * 300, ForceMode.Impulse);
				}
				if(hit.transform.GetComponent<AI>().typeBarco == 2){
					hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 0.5f;
					hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - 50;
					Instantiate(Water, transform.position, transform.rotation);
					hit.transform.GetComponent<Rigidbody>().AddForce(-transform.forward * 200, ForceMode.Impulse);
				}
				if(hit.transform.GetComponent<AI>().typeBarco == 3){
					hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 0.3f;
					hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - 30;
					Instantiate(Water, transform.position, transform.rotation);
					hit.transform.GetComponent<Rigidbody>().AddForce(-transform.forward * 100, ForceMode.Impulse);
				}
                if(hit.transform.GetComponent<AI>().typeBarco == 4){
                    hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 0.2f;
                    hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - 20;
                    Instantiate(Water, transform.position, transform.rotation);
                    hit.transform.GetComponent<Rigidbody>().AddForce(-transform.forward * 50, ForceMode.Impulse);
                }
			}
		}	
			// Runs for every collider, tagged or not. Destroy only takes effect at the end of the
			// frame, so the Instantiate below still reads this transform, and a Player or AI hit
			// spawns Water twice.
			Destroy(gameObject, 0);
			Instantiate(Water, transform.position, transform.rotation);
	}
}
