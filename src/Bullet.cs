using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Player projectile. Damages an AI boat by its typeBarco, scaled by saved level and attack, and the
/// skull by a fixed amount; any other hit just spawns effects, removes the shot and updates BattleStats.
/// </summary>
public class Bullet : MonoBehaviour {

    public Rigidbody rig;//Alem de declarar o Objeto Rigd, estou registrando a sua variavel aqui
    public BoxCollider ar; //"Ar" se refere ao parametro de colisão setada no Objeto do tiro

    public float mh;
    public GameObject WaterParticle;
    public GameObject Water;
    public GameObject wHit;

    /*
     * Devido haver mais de um prefab de tiro para player e ai , e a qualidade do tiro está 
     * associado a sua produção, regri melhor isso e verifiquei que um tiro de uma arma de ataque 2 derrubava um barco maior do que o dos inimigos
     * deixando apenas 1 tiro de uma produção de nivel 1 à cau de predadores evoluidos.
     * 
     * Ataques barcos Inimigos : B1 : -1.0f  e B2 : -0.4f  e B3 : 0.3F e B4 : 0.1F
     * Def/Att : 1
    */


    public int att;
    public int lvl;


    void Start()
    {
        rig = GetComponent<Rigidbody>();
        ar = GetComponent<BoxCollider>();

        // A missing "lvl" key gives level 1, so damage never becomes zero for a fresh save.
        if (PlayerPrefs.HasKey("lvl"))
        {
            lvl = PlayerPrefs.GetInt("lvl");
        } else
        {
            lvl = 1;
        }

        if (PlayerPrefs.HasKey("att"))
        {
            // Attack is forced to at least 1, because upgrade stores "att" as 0 until bought; a 0
            // would multiply every hit to no damage.
            if (PlayerPrefs.GetInt("att") > 0)
            {
            
                att = PlayerPrefs.GetInt("att");
            } else
            {
                att = 1;
            }
        } else
        {
            att = 1;
        }
    }
    void Update()
    {
        mh += Time.deltaTime;
        // The shot moves only for its first 3 seconds, at 5 units per second (15 units in all),
        // then sits still until it collides or reaches 8 seconds.
        if (mh <3)
        {
            transform.Translate(0,0,5 * Time.deltaTime);//Aqui estou fazendo uma translação em tempo no tiro para que não seja soltado mais de um tiro por vez, pois o pulso do botão tem muita sensibilidade.
            
        }
        
        if(mh > 8)//Metodo que destroi o tiro outomaticamente caso ele não colida com nada em um determinado intervalo
        {
            Destroy (gameObject);
        }
    }
    
    void OnCollisionEnter(Collision hit)//Esse metodo recebe como parametro TODOS os objetos de colisão do game, antes de usar devemos nos certificar de que tipo de colisão queremos, nesse caso eu nao tenho um objeto caso o tiro colida com ele mesmo,
//                                   portanto uso estruturas de decisão para identificar se o objeto colidido é um inimigo ou outro barco.

    {
        // Every hit but an AI boat or the skull, water included, counts both as hHit and as a miss
        // in hErrou; the skull has its own branch below.
        if(hit.transform.tag!= "AI" && hit.transform.tag != "skull")
        {
            // Water is excluded here because the Water effect is spawned for it below.
            if (hit.transform.tag != "Water")
            {
                Instantiate(WaterParticle,transform.position,transform.rotation);
            }

            Instantiate(wHit, transform.position, transform.rotation);
            Destroy(gameObject, 0);//Caso o tiro seja um evento negativo para o player, deve ser destruido da cena
            BattleStats.hHit += 1;
            BattleStats.hErrou += 1;


        }

        if(hit.transform.tag == "Water")
        {
            Instantiate(Water, transform.position, transform.rotation);
        }

        // A skull loses a fixed 0.01 of lifeBarco and 1 RealLife, with no level or attack scaling.
        if (hit.transform.tag == "skull")
        {
            hit.transform.GetComponent<skull>().lifeBarco = hit.transform.GetComponent<skull>().lifeBarco - 0.01f;
            hit.transform.GetComponent<skull>().RealLife = hit.transform.GetComponent<skull>().RealLife - 1;
            
            Instantiate(WaterParticle, transform.position, transform.rotation);
            Instantiate(wHit, transform.position, transform.rotation);
            Destroy(gameObject);

        }
        // Each typeBarco takes a fixed fraction of lvl*att from lifeBarco, and 100 times that from
        // RealLife. Example: type 2 at lvl 3, att 2 loses 0.4*6 = 2.4 lifeBarco and 40*6 = 240
        // RealLife.
        if(hit.transform.tag == "AI")//Caso o tiro colida com alguma coisa com a tag "AI", deve ser identificado exclusivmente a tag de colisão do Objeto inimigo 
            {
            // Types outside 1 to 4 take no damage, and the shot is not destroyed on that
            // collision.
            if(hit.transform.GetComponent<AI>().typeBarco == 1)//no script do AI a var typeBarco descreve qual a nautureza do barco Colidido
            {
            // The float and integer life values must stay in step at 1:100; changing one factor
            // without the other desynchronises them.
            hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 1.0f * lvl *att;//No caso do script de Vida do Barco Inimigo, exijo um metodo de chamada para acessar a sua var de vida, equivalente a vida de cada IA
                    hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - 100*lvl * att;

                    Instantiate(WaterParticle,transform.position,transform.rotation);
                    Instantiate(wHit, transform.position, transform.rotation);
                    Destroy(gameObject);
                    // Only AI hits of type 1 to 4 increment hColed.
                    BattleStats.hColed += 1;

            }

            if (hit.transform.GetComponent<AI>().typeBarco == 2)//no script do AI a var typeBarco descreve qual a nautureza do barco Colidido
            {
                
                hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 0.4f * lvl*att;//No caso do script de Vida do Barco Inimigo, exijo um metodo de chamada para acessar a sua var de vida, equivalente a vida de cada IA
                hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - 40*lvl*att;

                    Instantiate(WaterParticle, transform.position, transform.rotation);
                Instantiate(wHit, transform.position, transform.rotation);
                Destroy(gameObject);
                BattleStats.hColed += 1;


            }

            if (hit.transform.GetComponent<AI>().typeBarco == 3)//no script do AI a var typeBarco descreve qual a nautureza do barco Colidido
            {
                
                    hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 0.3f * lvl*att;//No caso do script de Vida do Barco Inimigo, exijo um metodo de chamada para acessar a sua var de vida, equivalente a vida de cada IA
                hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - 30*lvl*att;

                Instantiate(WaterParticle, transform.position, transform.rotation);
                Instantiate(wHit, transform.position, transform.rotation);
                Destroy(gameObject);
                    BattleStats.hColed += 1;
                }

                if (hit.transform.GetComponent<AI>().typeBarco == 4)//no script do AI a var typeBarco descreve qual a nautureza do barco Colidido
                {
               
                        hit.transform.GetComponent<AI>().lifeBarco = hit.transform.GetComponent<AI>().lifeBarco - 0.1f * lvl*att;//No caso do script de Vida do Barco Inimigo, exijo um metodo de chamada para acessar a sua var de vida, equivalente a vida de cada IA
                    hit.transform.GetComponent<AI>().RealLife = hit.transform.GetComponent<AI>().RealLife - 10*lvl*att;

                    Instantiate(WaterParticle, transform.position, transform.rotation);
                    Instantiate(wHit, transform.position, transform.rotation);
                    Destroy(gameObject);
                        BattleStats.hColed += 1;
                    }

                  
            }

            
      }
}
