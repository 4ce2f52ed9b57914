/*
 * Holds the player's life, potions, bubbles and power, and the choice between two cameras. Update
 * mirrors these to the HUD and marks death when life reaches 0. Five seconds after death it sets
 * EndGame, which BattleStats polls. While dead, the body becomes a gravity-driven trigger and the
 * cameras blur once it is under water. Potions are used automatically at low life.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player : MonoBehaviour {

	/// <summary>
	/// Static so projectiles such as DeTiro can subtract damage without a reference.
	/// </summary>
	public static int vLife;	
	public int bovLife;
	public float power;
	public Scrollbar powerBar;
	public float lowLifeTimer;
	public float TimeActivexCollider;
	/// <summary>
	/// Shared death flag read by many scripts; skull and BattleStats.Back_ also set it.
	/// </summary>
	public static bool isdead;

	public int Bolha;
	public GameObject BolhaObj;
	public Text PotionText,LifeText, BolhaText;
	public Image Powwer;
	public Button ViewButton;
	public Sprite PersonalSprite, SharedSprite;
	public Image alvo, lifeimg, bolhaimg;
	public Camera PersonalCamera, SharedCamera;
	public bool IsPersonal;
	public bool EndGame;
	public float TimeEndGame;
	public AudioSource Sound;
	public Image TDead;
	public AudioClip dropBolha, useLife, takeLife;
	// Use this for initialization
	void Start () {

		vLife = 100;
		bovLife = 3;
		Bolha = 2;
		power = 0;
		Sound = GetComponent<AudioSource>();
		isdead = false;
	}
	
	// Update is called once per frame
	void Update () {

		LifeText.text = vLife.ToString();
		BolhaText.text = Bolha.ToString();
		PotionText.text = bovLife.ToString();
		// The bar expects 0 to 1; power is clamped to 1 a few lines below.
		powerBar.size = power;
		Color ash = Color.white;
		ash.a = 0.5f;

		if (bovLife <= 0)
		{
			lifeimg.color = ash;
		}
		else
			lifeimg.color = Color.white;

		if (Bolha <= 0)
		{
			bolhaimg.color = ash;
		}
		else
			bolhaimg.color = Color.white;

		if (power >= 1)
		{
			// Integer Range excludes the maximum, so this returns only 1 or 2 and makes the
			// full-power icon flicker randomly.
			int rnd = UnityEngine.Random.Range(1, 3);
			if (rnd == 1)
			{
				Powwer.enabled = true;
			}
			if (rnd == 2)
			{
				Powwer.enabled = false;
			}
		}
		else
		{
			Powwer.enabled = true;
		}
		if (power > 1)
		{
			power = 1;
		}

		// For up to 5 seconds after death, the collider is a trigger so the falling body passes
		// through things.
		if (isdead && TimeActivexCollider < 5)
		{
			TimeActivexCollider += Time.deltaTime;
			GetComponent<BoxCollider>().isTrigger = true;
			if (!IsPersonal)
			{
				// In the shared view the body must be 0.4 units below the water before the effects
				// start.
				if (transform.position.y + 0.4 < GameObject.FindGameObjectWithTag("Water").transform.position.y)
				{
					PersonalCamera.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = true;
					PersonalCamera.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = true;
					SharedCamera.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = true;
					SharedCamera.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = true;
				}
			}

			if (IsPersonal)
			{
				if (transform.position.y < GameObject.FindGameObjectWithTag("Water").transform.position.y)
				{
					PersonalCamera.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = true;
					PersonalCamera.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = true; SharedCamera.GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled = true;
					SharedCamera.GetComponent<UnityStandardAssets.ImageEffects.Bloom>().enabled = true;
				}
			}

			// Reached on the frame the accumulator crosses 5, restoring a solid collider; after
			// that the outer condition stays false.
			if (TimeActivexCollider > 5)
			{
				GetComponent<BoxCollider>().isTrigger = false;
			}
		}

		if (vLife <= 0)
		{

			// Zero life sets the flag; a negative value is then clamped to 0.
			isdead = true; 
		}
		if (vLife < 0)
		{
			vLife = 0;
		}
		if (isdead )
		{
			TimeEndGame += Time.deltaTime;
			if (TimeEndGame > 5)
			{
		    EndGame = true;
			}			
			TDead.enabled = false;
			transform.GetComponent<Rigidbody>().useGravity = true;
		}
		
		if (IsPersonal)
		{
			SharedCamera.depth = -1;
			PersonalCamera.depth = 0;
			alvo.enabled = true;
			ViewButton.image.sprite = PersonalSprite;
		}
		else
		{
			SharedCamera.depth = 0;
			PersonalCamera.depth = -1;
			alvo.enabled = false;
			ViewButton.image.sprite = SharedSprite;
		}
		// Low-life warning: TDead shows for one frame each time the timer passes 0.5 seconds.
		if (vLife <= 30 && isdead == false)
		{
			lowLifeTimer += Time.deltaTime;
			if (lowLifeTimer < 0.5)
			{
				TDead.enabled = false;
			}
			else
			{
				TDead.enabled = true;
				lowLifeTimer = 0;
			}
		}
		else
		{
			TDead.enabled = false;
		}

		// Auto-heal: life 15 with a potion becomes 35. This repeats one potion per frame while
		// life stays at or below 20.
		if (vLife <= 20 && bovLife > 0)
		{
			zlife();
		}
	}

	public void trocar()
	{
		IsPersonal = !IsPersonal;
	}

	public void zlife()
	{
		// No potion is spent after death. Stopping first guarantees the isPlaying check passes, so
		// the clip always restarts.
		if (bovLife > 0 && !isdead)
		{
			bovLife--;
			Sound.Stop ();
				if (!Sound.isPlaying) {
						Sound.clip = useLife;
						Sound.loop = false;
						Sound.Play ();
				}
			vLife += 20;
		}
	}

	public void SoltarBolha()
	{
		if (Bolha > 0 && !isdead)
		{
			// Spawned 0.5 units along world z from the player.
			Vector3 pos = new Vector3(transform.position.x, transform.position.y, transform.position.z + 0.5f);
			Instantiate(BolhaObj, pos, transform.rotation);
			Bolha--;
			Sound.Stop ();
			if (!Sound.isPlaying)
			{
				Sound.clip = dropBolha;
				Sound.loop = false;
				Sound.Play();
			}
		}
	}
}
