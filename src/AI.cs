using UnityEngine;

// AI script, make sure to enable and disable navmesh agent whenever
// it is knocked out by player.

public class AI : MonoBehaviour {

	//
	// Variables 
	//

	private NavMeshAgent nav;			// Reference to the nav mesh agent.
	private BoxCollider boxCollider;							// Reference to the box collider, used for when AI dies it sets isTrigger to true
	private Transform player;							// Reference to the player's transform.
	
	public GameObject WreckObject;
	public bool isDead = false;						// bool to tell other script when AI dies
	public static bool attack = false;					// Bool for the animation to tell when to switch from animations
	public float Distance;
	public int SpawnItens_ = 0;
	public GameObject _life;

    public Material mMaterial;
    public Material outlineMaterial;

    public int typeBarco = 0;
    public float lifeBarco = 0;
    public int RealLife = 0;

    public Sprite Icon;

    public string nameBarco;



    void Start () 
	{
        nav = GetComponent<NavMeshAgent>();
        boxCollider = GetComponent<BoxCollider>();
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}

	/// <summary>
	/// Each frame the boat dies once its life is gone, or else chases the player; nothing runs
	/// while the player is dead.
	/// </summary>
	void Update ()
	{
        if(Player.isdead) return;

        // RealLife is clamped only from below here; Bolha lowers it by 100 for each 1.0 taken from
        // lifeBarco.
        if(RealLife < 0 ){
            RealLife = 0;
        }
        // The skull event zeroes lifeBarco, so every AI running this takes the death branch this
        // frame.
        if(RespawnSkull.IsSkull){
            RealLife = -10;
            lifeBarco = 0;
        }
        if(PlayerPrefs.HasKey("optimizationAI")){
            // With the optimizationAI setting at 1, renderers are hidden beyond 5 units from the
            // player.
            if(PlayerPrefs.GetInt("optimizationAI") == 1){
                float Distance_ = Vector3.Distance(this.transform.position, player.position);
                if(Distance_ > 5){
                    GetComponent<Renderer>().enabled = false;
                    this.transform.GetComponentInChildren<Renderer>().enabled = false;
                }else{

                	GetComponent<Renderer>().enabled = true;
                }
            }
        }

        // If the player has killed the AI, it will disable Nav mesh agent and
        // collider, isTrigger to assure if player walks over the object it 
        // will allow the player to do so.
        // --------------------------------------------------------------------
        if (lifeBarco <= 0) 
		{
			nav.enabled = false;
            if(typeBarco == 4 && !PlayerPrefs.HasKey("QUEST_0")){
                PlayerPrefs.SetInt("QUEST_0", 0);
            }
            // Disabling this component stops later Updates, so the death branch, kill count and
            // drop rolls run once per boat; the rest of this frame still runs, and isDead skips
            // the chase below.
            GetComponent<AI>().enabled = false;
            GetComponent<DestroyOnFlag>().destroy = true;
			boxCollider.isTrigger = true;
            isDead = true;
           
          
            respawn.quantidade--;
            GameObject.FindGameObjectWithTag("Player").GetComponent<Player>().power += 0.2f;
			// Integer Random.Range excludes the max, giving 1 to 3, so a life pickup drops one
			// time in three.
			SpawnItens_ = Random.Range(1, 4);
			if (SpawnItens_ == 1)
			{
				Vector3 _newpos = new Vector3(transform.position.x, transform.position.y + 0.2f, transform.position.z);
				Instantiate(_life, _newpos, new Quaternion(transform.rotation.x + 0.9f, transform.rotation.y, transform.rotation.z, transform.rotation.w));
			}
			BattleStats.hKill ++;
            if(typeBarco == 4){
                // Yields 1 or 2, so a type 4 kill grants a Bolha half the time.
                int roll = Random.Range(1, 3);
                if (roll == 2)
                {
                    GameObject.Find("Player").GetComponent<Player>().Bolha++;
                }
            }
            Destroy(WreckObject, 0);
        }

        // If AI is active it will follow player everywhere.
        // --------------------------------------------------------------
        if (!isDead) 
		{
	
			nav.SetDestination(player.position);
            transform.LookAt(player);
  
		}
			
		Distance = Vector3.Distance(transform.position, player.position);
		if (Distance >= 5)
		{
			 // attack is static and shared by all AIs, so it holds whichever AI updated last; it
			 // is true at 5 units or more.
			 attack = true;
			
		}
		else
		{
			attack = false;
			
		}
		
	}

   
}
