using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Upgrade shop. Each stat is capped at 5, and Prices is indexed by the current stat value, so it
/// needs at least 5 entries.
/// </summary>
public class upgrade : MonoBehaviour {

    public int Defense;
    public int Attack;
    public int Speed;
    public int cash;
    public Scrollbar barDef;
    public Scrollbar barAtt;
    public Scrollbar barVel;

    public int active;

    public Text price;
    public int[] Prices;
    public Text DefText;
    public Text AttText;
    public Text VelText;
    public GameObject PricePanel;
    public Text MeCash;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // primeiramente inicio as opçoes de evolução da nave criando uma variavel INT varios e para cada
        // um delas guardando o valor de cada uma das habilidades da nave

        if (PlayerPrefs.HasKey("def"))
        {
            Defense = PlayerPrefs.GetInt("def");
        }
        else
        {
            // Missing keys are created as 0, so the stats read 0 from the next frame on.
            PlayerPrefs.SetInt("def", 0);
        }
        if (PlayerPrefs.HasKey("att"))
        {
            Attack = PlayerPrefs.GetInt("att");
        }
        else
        {
            PlayerPrefs.SetInt("att", 0);
        }
        if (PlayerPrefs.HasKey("vel"))
        {
            Speed = PlayerPrefs.GetInt("vel");
        }
        else
        {
            PlayerPrefs.SetInt("vel", 0);
        }
        if (PlayerPrefs.HasKey("cash"))
        {
            cash = PlayerPrefs.GetInt("cash");
        }
        else
        {
            PlayerPrefs.SetInt("cash", 0);
        }

        //fixei esse valor em 5, pois custa muito mais dinheiro para cada ponto subir

        //BARRA DE UPGRADE DEFESA :
        
        if (Defense > 0)
        {
            // The bar fills as 1/(5 - level): level 1 gives 0.25, 2 gives 0.33, 3 gives 0.5, 4
            // gives 1, and 5 or more gives 1.
            int levelsLeft = 5 - Defense;//variavel de armazenamento do valor de nivelamento para Defesa da nave

            if (levelsLeft > 0)
            {
                barDef.size = 1f / levelsLeft;
            }
            else
            {
                barDef.size = 1;
            }
        }
        else
        {
            barDef.size =  0;
        }
        
        // BARRA DE UPGRADE ATAQUE : 

        if (Attack > 0)
        {
            int levelsLeft = 5 - Attack;

            if (levelsLeft > 0)
            {
                barAtt.size = 1f / levelsLeft;
            }
            else
            {
                barAtt.size = 1;
            }
        }
        else
        {
            barAtt.size = 0; 
        }

        // BARRA DE UPGRADE VELOCIDADE :

        if (Speed > 0)
        {
            int levelsLeft = 5 - Speed;

            if (levelsLeft > 0)
            {
                barVel.size = 1f / levelsLeft;
            }
            else
            {
                barVel.size = 1;
            }
        }
        else
        {
            barVel.size = 0;
        }

        // armazenar os nomes de cada variavel inteira truncada de valor na forma de texto para facilitar a comunicação entre os tipos.

        DefText.text = "Defesa: " + Defense.ToString();
        AttText.text = "Ataque: " + Attack.ToString();
        VelText.text = "Velocidade: " + Speed.ToString();
        MeCash.text = cash.ToString();

        // Verificando em qual posição de cada icone de opções de evolução acabo de clicar
        // se no caso eu tiver clicado fora de um icone ou do icone de evolução, então esse valor = 0

        if(active == 0)
        {
            PricePanel.SetActive(false);
        }
        else
        {
            PricePanel.SetActive(true);
        }

        
        // decidindo qual o valor plausível das variaveis e como estas informações serão exibidas e avaliadas

        if(active > 0)
        {
            switch(active){

                case 1:

                    if (Defense < 5)//Caso eu tenha clicado no upgrade de defesa
                    {
                        // Repeated every frame so the price follows the stat after a purchase.
                        price.text = Prices[Defense].ToString();//ele exibe o valor atual da variavel
                    }
                    else
                    {
                        price.text = "max";//O painel exibi, pois ja atingir ao maximo daquele nivel de upgrade (5)
                    }

                    break;
                
                case 2:

                    if (Attack < 5)//Caso eu tenha clicado no upgrade de Ataque
                {
                        price.text = Prices[Attack].ToString();

                    }
                    else
                    {
                        price.text = "max";
                    }

                break;

                case 3:

                    if (Speed < 5)//Caso eu tenha clicado no upgrade de Velocidade
                {
                        price.text = Prices[Speed].ToString();


                    }
                    else
                    {
                        //ja atingiu o maximo
                        price.text = "max";
                    }
    

                    break;
            }
        }

        
    }

    /// <summary>
    /// Called by the UI icons with 1 = defence, 2 = attack, 3 = speed; any other id shows the panel
    /// without changing the price.
    /// </summary>
    public void SetActiveItem(int id)//metodo chamado pelos icones da UI, o 'id' do icone clicado fica registrado e o preço é exibido
    {
        active = id;

        if (active > 0)
        {
            switch (active)
            {
                case 1:

                    if (Defense < 5)
                    {
                        price.text = Prices[Defense].ToString();
                    }
                    else
                    {
                        price.text = "max";
                    }

                    break;

                case 2:

                    if (Attack < 5)
                    {
                        price.text = Prices[Attack].ToString();
                    }
                    else
                    {
                        price.text = "max";
                    }

                    break;

                case 3:

                    if (Speed < 5)
                    {
                        price.text = Prices[Speed].ToString();
                    }
                    else
                    {
                        price.text = "max";
                    }

                    break;
            }
        }
    }

    /// <summary>
    /// The price is checked and charged from the stat and cash read in Update; the saved stat
    /// itself is incremented separately, so both must stay in step.
    /// </summary>
    public void _upgrade()//Metodo inicializado no Clique ao icone de Evolução, pedido do usuario
    {
        if (active > 0)
        {
            switch (active)
            {
                case 1:
                    
                    // Cash must cover the current price; the purchase is skipped at level 5 or
                    // when funds are short.
                    if (Defense < 5 && cash >= Prices[Defense])//Caso eu tenha clicado no upgrade de defesa
                    {
                        //verificando o que ocorre quando eu clico no botão de upgrade
                        PlayerPrefs.SetInt("def", PlayerPrefs.GetInt("def") + 1);//Salvando o valor da variavel Defesa, o valor total de DEFESA sobe em 1
                        
                        PlayerPrefs.SetInt("cash", cash - Prices[Defense]);
                    }

                    break;

                case 2:

                    if (Attack < 5 && cash >= Prices[Attack])//Caso eu tenha clicado no upgrade de Ataque
                    {
                        PlayerPrefs.SetInt("att", PlayerPrefs.GetInt("att") + 1);
                        
                        PlayerPrefs.SetInt("cash", cash - Prices[Attack]);
                    }

                    break;

                case 3:

                    if (Speed < 5 && cash >= Prices[Speed])//Caso eu tenha clicado no upgrade de Velocidade
                    {
                        PlayerPrefs.SetInt("vel", PlayerPrefs.GetInt("vel") + 1);
                        PlayerPrefs.SetInt("cash", cash - Prices[Speed]);
                    }

                    break;
            }
        }
    }

}
