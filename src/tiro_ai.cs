using UnityEngine;

/// <summary>
/// Enemy projectile. Damages the player by difficulty, saved defence and level; any other hit
/// spawns effects and removes the shot.
/// </summary>
public class tiro_ai : MonoBehaviour {

    public Rigidbody rig;//Alem de declarar o Objeto Rigd, estou registrando a sua variavel aqui
    public BoxCollider ar; //"Ar" se refere ao parametro de colisão setada no Objeto do tiro

    public float mh;
    public GameObject TiroParticle;
    public GameObject Water;
    public GameObject wHit;

    public int lvl;
    public int def;
    public int dif;



    void Start()
    {
        rig = GetComponent<Rigidbody>();
        ar = GetComponent<BoxCollider>();

        if (PlayerPrefs.HasKey("lvl"))
        {
            lvl = PlayerPrefs.GetInt("lvl");
        }
        else
        {
            lvl = 1;
        }

        // A missing "def" key leaves def at its field value.
        if (PlayerPrefs.HasKey("def"))
        {

            def = PlayerPrefs.GetInt("def");
        }

        // A missing "difficulty" key reads as 0.
        dif = PlayerPrefs.GetInt("difficulty");

    }
    void Update()
    {
        mh += Time.deltaTime;
        if (mh < 3)
        {
            transform.Translate(0, 0, 5 * Time.deltaTime);//Aqui estou fazendo uma translação em tempo no tiro para que não seja soltado mais de um tiro por vez, pois o pulso do botão tem muita sensibilidade.

        }

        if (mh > 8)//Metodo que destroi o tiro outomaticamente caso ele não colida com nada em um determinado intervalo
        {
            Destroy(gameObject, 0);
        }
    }

    void OnCollisionEnter(Collision hit)//Esse metodo recebe como parametro TODOS os objetos de colisão do game, antes de usar devemos nos certificar de que tipo de colisão queremos, nesse caso eu nao tenho um objeto caso o tiro colida com ele mesmo,                                                          //portanto uso estruturas de decisão para identificar se o objeto colidido é um inimigo ou outro barco.

    {
        if (hit.transform.tag != "Player")
        {

            Instantiate(TiroParticle,transform.position,transform.rotation);
            Instantiate(wHit, transform.position, transform.rotation);
            Destroy(gameObject, 0);

        }

        if (hit.transform.tag == "Water")
        {
            Instantiate(Water, transform.position, transform.rotation);
        }
        if (hit.transform.tag == "Player")//Caso o tiro colida com alguma coisa com a tag "Player", deve ser identificado exclusivmente a tag de colisão do Objeto Barco do player 
        {
            
                // Damage applies only while vLife is above 0, so vLife can drop below 0 once but
                // is not reduced again.
                if (Player.vLife >0)
            {
                // Damage is 10*dif - def - lvl; a higher level lowers damage. Example: dif 2, def
                // 3, lvl 4 takes 20 - 3 - 4 = 13. When def+lvl exceeds 10*dif, this heals the
                // player.
                Player.vLife = Player.vLife - (10 * dif - def) + lvl;
                BattleStats.hDamage++;
            }

            if (hit.transform.tag != "Water")
            {
                Instantiate(TiroParticle, transform.position, transform.rotation);
            }
            Instantiate(wHit, transform.position, transform.rotation);
            Destroy(gameObject, 0);//Caso o tiro seja um evento negativo para o player, deve ser destruido da cena
                

        }
        
    }
}
