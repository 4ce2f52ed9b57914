/*
 * Two automatic guns fire only while the player is alive and their PlayerPrefs key "GUN_0" or
 * "GUN_1" holds 1. TriggerGun unlocks GUN_0 in Start and fires one shot roughly every 3 seconds
 * through ArmShot. TimedGun charges at half speed and spawns its prefab each frame in a short
 * window before resetting.
 */
using UnityEngine;

public class TriggerGun : MonoBehaviour {

	public bool atirar;             
	public float time_atirar;               
	public GameObject obj;

	// Use this for initialization
	void Start () {
		PlayerPrefs.SetInt("GUN_" + 0, 1);
	}
	
	// Update is called once per frame
	void Update () {
		if(Player.isdead) return;
		
		string gunKey = "GUN_" + 0;

		if (!PlayerPrefs.HasKey(gunKey))
			return;

		if (PlayerPrefs.GetInt(gunKey) != 1)
			return; 

		// At 3 seconds ArmShot resets the timer and flags a shot. A caller invoking ArmShot
		// directly fires only if more than 2 seconds have passed.
		if (time_atirar < 3)
		{
			time_atirar += Time.deltaTime;
		}
		else 
		{
			ArmShot ();
		}
		if (atirar)
		{
			Instantiate (obj, transform.position, transform.rotation);
			atirar = false;
		}
	}
	
	public void ArmShot()
	{
		if (time_atirar > 2)
		{
			time_atirar = 0;
			atirar = true;
		}
	}
}

public class TimedGun : MonoBehaviour {

	public float time_atirar;               
	public GameObject obj;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Player.isdead) return;
		
		string gunKey = "GUN_" + 1;

		if (!PlayerPrefs.HasKey(gunKey))
			return;

		if (PlayerPrefs.GetInt(gunKey) != 1)
			return;
				
			// At half rate the timer reaches 5 after 10 seconds. It then spawns every frame for
			// about one more second, until it passes 5.5 and resets.
			time_atirar += 0.5f * Time.deltaTime;
			if (time_atirar > 5) {
					Instantiate (obj, transform.position, transform.rotation);
					if (time_atirar > 5.5f)
			{
				time_atirar = 0;
			}
			}
	}
}
