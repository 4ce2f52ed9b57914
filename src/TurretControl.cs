/*
 * Fires the player's turret on a two-second cooldown and spends the player's power on a special
 * shot. Fire only plays the sound and sets atirar; Update then spawns the projectile on the next
 * frame and counts it in BattleStats.hHit. Update also makes the fire button semi-transparent
 * during the cooldown and turns the power button green once power reaches 0.5.
 */
using UnityEngine;
using UnityEngine.UI;

public class TurretControl : MonoBehaviour {
	
	public GameObject obj;

	public GameObject Power;
    
	public bool atirar;
    
	public float time_atirar;

    public Button FireButton;
    
	public Image btSprite;
    
	public Image btPower;

    public AudioSource TurretAudio;
    public AudioClip wHit;

    public AudioClip pow03r;

    // Use this for initialization
    void Start () {
	
		atirar = false;

        TurretAudio = GetComponent<AudioSource>();

	}
	
	// Update is called once per frame
	void Update () {
	
		// While the player is dead nothing here updates, so the cooldown timer also stops.
		if(Player.isdead)
        {
			return;
		}

        time_atirar = time_atirar + Time.deltaTime;

        if(atirar)
        {
		
            Instantiate(obj, transform.position, transform.rotation);

            BattleStats.hHit = BattleStats.hHit + 1;

            atirar = false;
		
		}

        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().power >= 0.5f)
        {
            btPower.color = Color.green;
        }
        else
            btPower.color = Color.white;

		ColorBlock cl = FireButton.colors;

		Color c = btSprite.color;
		c.a = 0.5f;
		

        if(time_atirar > 2)
        {
			
		    cl.normalColor = Color.white;
		    cl.disabledColor = Color.white;
		    cl.pressedColor = Color.yellow;
		    cl.highlightedColor = Color.white;
		
		}
        else
        {

            cl.normalColor = c;
            cl.disabledColor = c;
            cl.pressedColor = c;
            cl.highlightedColor = c;
        }

		FireButton.colors = cl;
	}

	public void Fire()
    {
        // Presses during the 2 s cooldown are ignored, and resetting time_atirar starts the next
        // cooldown.
        if(time_atirar > 2)
        {
		
			time_atirar = 0;

                TurretAudio.Stop();

                TurretAudio.clip = wHit;
                TurretAudio.loop = false;
                TurretAudio.Play();
           

			atirar = true;
		
		}
	
	}

    public void SpecialPower()
    {

        // Each special shot costs 0.5 power, so 1.2 power allows two shots and leaves 0.2.
        if (GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().power >= 0.5f)
        {
            Instantiate(Power, transform.position, transform.rotation);

            TurretAudio.Stop();

            TurretAudio.clip = pow03r;
            TurretAudio.loop = false;
            TurretAudio.Play();

            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().power = GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().power - 0.5f;
        }
    
    }
}
