/*
 * A projectile that moves forward for three seconds, destroys itself after eight, and damages the
 * AI ships it hits. Start reads the damage scale from the saved level ("lvl", default 1) and
 * attack ("att", default 1 when missing or not positive). OnCollisionEnter cuts the ship's
 * lifeBarco and RealLife by a factor chosen from typeBarco, and records hits and misses in
 * BattleStats.
 */
using UnityEngine;

public class power08 : MonoBehaviour {

	public Rigidbody Body;

	public BoxCollider HitBox;

	public float AgeSeconds;

	public GameObject WaterParticle;
	
	public GameObject w08Hit;

    public int PowerLevel;

    public int Attack;

    // Use this for initialization
    void Start () {

        Body = GetComponent<Rigidbody>();

        HitBox = GetComponent<BoxCollider>();

        if (PlayerPrefs.HasKey("lvl"))
        {
            PowerLevel = PlayerPrefs.GetInt("lvl");
        }
        else
            PowerLevel = 1;

        if (PlayerPrefs.HasKey("att"))
        {
            if (PlayerPrefs.GetInt("att") > 0)
            {
                Attack = PlayerPrefs.GetInt("att");
            }
            else
            {
                Attack = 1;
            }
        }
        else
        {
            Attack = 1;
        } 

	}
	
	// Update is called once per frame
	void Update () {

        AgeSeconds = AgeSeconds + Time.deltaTime;

        // At 5 units per second for 3 seconds it travels about 15 units, then stays still until it
        // is destroyed at 8 s.
        if(AgeSeconds < 3)
        {
            transform.Translate(0, 0, 5 * Time.deltaTime);
        }

        if (AgeSeconds > 8)
        {

            Destroy(this.gameObject);

        }


	}

    void OnCollisionEnter (Collision hit){

		// Hitting anything other than an AI or another bullet counts as a miss: the projectile is
		// destroyed and both hHit and hErrou go up.
		if(hit.transform.tag != "AI" && hit.transform.tag != "Bullet")
        {

		    Destroy(this.gameObject,0);

            BattleStats.hHit = BattleStats.hHit + 1;
            BattleStats.hErrou = BattleStats.hErrou + 1;
      
		}

		if(hit.transform.tag == "AI")
        {


		    // The damage factor falls with ship type: 1.0, 0.8, 0.7 and 0.5 for types 1 to 4,
		    // multiplied by level and attack. For example, type 2 at level 3 with attack 2 loses
		    // 4.8 lifeBarco and 480 RealLife. Any other type takes no damage and adds no hit.
		    if(hit.transform.GetComponent<AI>().typeBarco == 1)
            {

                hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 1f * PowerLevel * Attack;

                hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - (100 * PowerLevel * Attack);

                Instantiate(w08Hit,transform.position,transform.rotation);

                BattleStats.hColed = BattleStats.hColed + 1;

            }
		
		    if(hit.transform.GetComponent<AI>().typeBarco == 2)
            {	
			
                hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 0.8f * PowerLevel * Attack;

                hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - (80 * PowerLevel * Attack);

                Instantiate(w08Hit, transform.position, transform.rotation);

                BattleStats.hColed = BattleStats.hColed + 1;

		    }
		
		    if(hit.transform.GetComponent<AI>().typeBarco == 3)
            {

                hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 0.7f * PowerLevel * Attack;

                hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - (70 * PowerLevel * Attack);

                Instantiate(w08Hit, transform.position, transform.rotation);

                BattleStats.hColed = BattleStats.hColed + 1;

		    }

            if (hit.transform.GetComponent<AI>().typeBarco == 4)
            {

                hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 0.5f * PowerLevel * Attack;

                hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - (50 * PowerLevel * Attack);
                
                Instantiate(w08Hit, transform.position, transform.rotation);

                BattleStats.hColed = BattleStats.hColed + 1;

            }
		}

	}
}
