/*
 * Runs a skull boss encounter and its projectiles. RespawnSkull waits 50 seconds and more than 30
 * kills, then spawns one skull, darkens the sun and raises the skull camera until a click. The
 * skull chases the player by NavMeshAgent and, when its life is gone, grants rewards and ends the
 * round. DeTiro projectiles fly forward and cost the player 10 life on contact. SkullSpawner emits
 * a prefab every 5 seconds, and LookAtPlayer keeps an object facing the player.
 */
using UnityEngine;

public class DeTiro : MonoBehaviour {

	public GameObject ExplosionPrefab;
	public float AliveTime;
	
	void Start () {
		
	}

	void Update ()
	{
		// Moves 15 units per second along local z and removes itself after 10 seconds.
		transform.Translate(0, 0, 15 * Time.deltaTime);
		AliveTime += Time.deltaTime;
		if (AliveTime > 10)
		{
			Destroy(gameObject, 0);
		}
	}

	void OnTriggerEnter(Collider hit) {
		// Anything other than a skull or the player removes the projectile without damage.
		if (hit.transform.tag != "skull" && hit.transform.tag != "Player")
		{
			Destroy(gameObject, 0);
		}
		if (hit.transform.tag == "Player")
		{
			Player.vLife -= 10;
			Instantiate(ExplosionPrefab, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}

}



public class RespawnSkull : MonoBehaviour {
	
	public float timeMul = 0;
	public float timeRay = 0;
	public static bool IsSkull;
	public int SpawnCount;
	public int ActivationCount;
	public GameObject ShieldObject;
	public Camera SkullCamera;
	public Light sun, NightLight;
	/// <summary>
	/// Stays true until a click during the skull phase, which returns the skull camera and hides
	/// the shield.
	/// </summary>
	public static bool AprSkull;

	public GameObject Skull;

	void Start ()
	{
		SpawnCount = 0;
		timeMul = 0;
		IsSkull = false;
		AprSkull = true;
	}

	// Update is called once per frame
	void Update ()
	{		
		if (Input.GetKeyDown(KeyCode.Mouse0) && IsSkull)
		{
			AprSkull = false;
		}
		if (AprSkull)
		{
			// onenabled is set by skull.OnEnable. ActivationCount lets the camera switch happen
			// only once.
			if (skull.onenabled && ActivationCount == 0)
			{
				if (IsSkull)
				{
					SkullCamera = GameObject.FindGameObjectWithTag("CameraSkull").GetComponent<Camera>();
					SkullCamera.depth = 10;
					ShieldObject.SetActive(true);
					ActivationCount++;
				}				
			}
		}
		else
		{
			SkullCamera.depth = -1;
			ShieldObject.SetActive(false);
		}

		if (!IsSkull)
		{
			// Grows 0.1 per second, so the threshold of 5 takes 50 seconds.
			timeMul += 0.1f * Time.deltaTime;	
		}
		else
		{
			timeRay += 1 * Time.deltaTime;
		}
		// During the skull phase, timeRay cycles from 0 to 11 seconds, with the night light on
		// only in its last second.
		if (timeRay > 10)
		{
			NightLight.enabled = true;
		}
		else
		{
			NightLight.enabled = false;
		}
		if (timeRay > 11)
		{
			timeRay = 0;
		}

		// SpawnCount limits this to one skull per scene instance.
		if (timeMul > 5 && BattleStats.hKill > 30 && SpawnCount == 0)
		{
			IsSkull = true;
		}

		if (IsSkull)
		{
			sun.intensity = 0;
		}
		else
		{
			sun.intensity = 1;
			
		}

		if (IsSkull && SpawnCount == 0)
		{
			Instantiate(Skull, transform.position, transform.rotation);
			timeMul = 0;
			SpawnCount++;
		}
	}
}

public class LookAtPlayer : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(GameObject.FindGameObjectWithTag("Player").transform);
	}
}


public class skull : MonoBehaviour {

	private UnityEngine.NavMeshAgent nav;
	private BoxCollider bodyCollider;
	private Transform player;
	public GameObject deathEffect;
	public bool isDead;
	public static bool attack;
	public float Distance;
	public static bool onenabled;

	public float lifeBarco;
	public int RealLife;

	// Use this for initialization
	void Start ()
	{
		nav = GetComponent<UnityEngine.NavMeshAgent>();
		bodyCollider = GetComponent<BoxCollider>();
		
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	void OnEnable()
	{
		onenabled = true;
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Player.isdead) return;

		if (RealLife < 0)
		{
			RealLife = 0;
		}
		
		// Setting Player.isdead makes the early return fire from the next frame on, so these
		// rewards apply once: one kill, +0.2 power, +25 xp and +5 cash.
		if (lifeBarco <= 0)
		{
			nav.enabled = false;
			GetComponent<AI>().enabled = false;
			GetComponent<DestroyOnFlag>().destroy = true;
			bodyCollider.isTrigger = true;
			isDead = true;
			respawn.quantidade = respawn.quantidade - 1;
			GameObject.FindGameObjectWithTag ("Player").GetComponent<Player>().power += 0.2f;
			BattleStats.hKill = BattleStats.hKill + 1;
			RespawnSkull.IsSkull = false;
			PlayerPrefs.SetInt("xp", PlayerPrefs.GetInt("xp") + 25);
			PlayerPrefs.SetInt("cash", PlayerPrefs.GetInt("cash") + 5);
			Player.isdead = true;
			if (!PlayerPrefs.HasKey("QUEST_4"))
				PlayerPrefs.SetInt("QUEST_4", 0);
			Destroy(deathEffect, 0);
		}
		
		if(!isDead)
		{
			nav.SetDestination(player.position);
			transform.LookAt(player);

		}
		
		Distance = Vector3.Distance(transform.position, player.position);
		
		// attack is true whenever the skull is at least 5 units from the player.
		if (Distance >= 5)
		{
			attack = true;
		}
		else
		{
			attack = false;
		}
	}
}

public class SkullSpawner : MonoBehaviour {

	public float SpawnTimer;
	public GameObject SpawnPrefab;

	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Spawns one prefab every 5 seconds, indefinitely.
		SpawnTimer += Time.deltaTime;
		if (SpawnTimer > 5)
		{
			Instantiate(SpawnPrefab, transform.position, transform.rotation);
			SpawnTimer = 0;
		}
		
		
	}
}
