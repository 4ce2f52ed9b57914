/*
 * Spawns enemy boats at this transform on a timer while the number spawned this session stays
 * under MaxQuantidade + Level*Difficulty. Level and Difficulty are read from PlayerPrefs, and
 * Level defaults to 1. Spawning pauses while PrimeiraJogada or RespawnSkull.IsSkull is set.
 * quantidade is static and reset in Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class respawn : MonoBehaviour {

	public GameObject BarcoTitan;
	public GameObject BarcoPapelao;
	public GameObject BarcoEscuna;
	public GameObject BarcoLancha;

	public float TimeInstaciar;
	public float TimeLois;
	public int MaxQuantidade;

	public int ChamarChefe;
	public static int quantidade;
	public int sorteioBarco;
	public int Level;
	public int Difficulty;

	public static bool PrimeiraJogada;


	void Start () {
		quantidade = 0;
		if (!PlayerPrefs.HasKey ("primeirajogada")) {
			PrimeiraJogada = true;
		}
		if (PlayerPrefs.HasKey ("lvl")) {
			Level = PlayerPrefs.GetInt ("lvl");
		} else {
			Level = 1;
		}

		Difficulty = PlayerPrefs.GetInt ("difficulty");
	}

	void Update () 
	{
		if (PrimeiraJogada == true) {
			return;
		}

		if (RespawnSkull.IsSkull == true) {
			return;
		}

		if (Player.vLife >=200 && BattleStats.hKill >= 30) {
			MaxQuantidade = 10;
		}

		// For example, MaxQuantidade 5, Level 2 and Difficulty 3 allow 11 boats, and the interval
		// is TimeLois - Level - Difficulty seconds, e.g. 10 - 2 - 3 = 5.
		if (quantidade < MaxQuantidade+Level*Difficulty) 
		{
			TimeInstaciar += Time.deltaTime;
			if (TimeInstaciar > TimeLois - Level-Difficulty) {
				// Integer Random.Range excludes the max, so this picks 1 to 4. BarcoTitan needs
				// ChamarChefe above 4 and BarcoLancha needs at least 2; otherwise Sorteia chooses
				// instead.
				sorteioBarco = Random.Range (1, 5);		
				if (sorteioBarco == 1) {
					if(ChamarChefe > 4){
						Instantiate (BarcoTitan, transform.position, transform.rotation);
						ChamarChefe = 0;
					}else{
						Sorteia();}
				}
				if (sorteioBarco == 2) {
					Instantiate (BarcoPapelao, transform.position, transform.rotation);
					ChamarChefe++;
				}
				if (sorteioBarco == 3) {
					Instantiate (BarcoEscuna, transform.position, transform.rotation);
					ChamarChefe++;
				}
				if (sorteioBarco == 4) {
					if(ChamarChefe >= 2){
						Instantiate (BarcoLancha, transform.position, transform.rotation);}

						else{
						Sorteia();}
				}

				// quantidade advances once per tick, whichever branch ran.
				quantidade++;
				TimeInstaciar = 0;
			}
		}	
	}
	void Sorteia(){
		// Picks 2 or 3, but that pick only matters for Difficulty 1. Difficulty 2 always gives
		// BarcoPapelao, 3 always gives BarcoTitan, and other values spawn nothing.
		int sorteioBarco = Random.Range (2, 4);
		if (Difficulty == 1) {
			if (sorteioBarco == 2) {
				Instantiate (BarcoPapelao, transform.position, transform.rotation);
				ChamarChefe++;
			}
			if (sorteioBarco == 3) {
				Instantiate (BarcoEscuna, transform.position, transform.rotation);
				ChamarChefe++;
			}
		} else {
			switch (Difficulty) {
			case 2:
				Instantiate (BarcoPapelao, transform.position, transform.rotation);
				ChamarChefe++;
				break;
			case 3:
				Instantiate (BarcoTitan, transform.position, transform.rotation);
				ChamarChefe++;
				break;
			}
		}

	  }
   }
