/*
 * Toggles an info panel for the boat type held in TargetRaycast.CurrentBoatType. It fills the
 * icon, name, description, stars and attack/defense texts from arrays indexed by that type. Level
 * and the att/def stats are loaded from PlayerPrefs in Start, defaulting to 1. Update hides the
 * panel and clears IsShow whenever the player is dead.
 */
using UnityEngine;
using UnityEngine.UI;

public class Info : MonoBehaviour {

	/// <summary>
	/// These arrays are indexed directly by boat type, so each needs an entry up to the highest
	/// type used.
	/// </summary>
	public string[] name;
	public string[] description;
	public Sprite[] perfil;
	/// <summary>
	/// Indices 1 to 3 are used, so at least four entries are needed; entry 0 is never touched.
	/// </summary>
	public Image[] Star;

	public bool IsShow;

	public GameObject InfoPanel;

	public Image IconImage;
	public Text NameText, DescriptionText, DefenseText, AttackText;
	public int Level;

	public int AttackStat, DefenseStat;
	// Use this for initialization
	void Start () {
		if (PlayerPrefs.HasKey ("lvl"))
			Level = PlayerPrefs.GetInt ("lvl");
		else
			Level = 1;

		if (PlayerPrefs.HasKey ("att"))
			AttackStat = PlayerPrefs.GetInt ("att");
		else
			AttackStat = 1;

		if (PlayerPrefs.HasKey ("def"))
			DefenseStat = PlayerPrefs.GetInt ("def");
		else
			DefenseStat = 1;
	
	}
	
	// Update is called once per frame
	void Update () {
		if (IsShow && !Player.isdead)
		{
			InfoPanel.SetActive(true);
		}
		else
		{
			InfoPanel.SetActive(false);
		}

		if (Player.isdead)
		{
			IsShow = false;
		}
	}

	public void ShowInfo()
	{
		int boatType = TargetRaycast.CurrentBoatType;
		IsShow = !IsShow;

		// Stars are cleared on every toggle, including when hiding.
		for (int v = 1;v <= 3; v++)
		{
			Star[v].enabled = false;
		}

		if (IsShow)
		{
			IconImage.sprite = perfil[boatType];	
			NameText.text = name[boatType];
			DescriptionText.text = description[boatType];

			// Type n lights stars 1 to n-1; type 3 lights stars 1 and 2.
			if (boatType > 1)
			{
				for (int v = 1; v < boatType; v++)
				{
					Star[v].enabled = true;
				}
			}

			switch (boatType)
			{
				case 1:
					// Defense is 10*Level*AttackStat, e.g. 2*3 gives "Defesa: 60". Attack is
					// 10-DefenseStat+Level: DefenseStat 1, Level 2 shows "Ataque: 11".
					DefenseText.text = "Defesa: " + 10 * Level * AttackStat;
					AttackText.text = "Ataque: " + (10 - DefenseStat + Level);
					break;
				case 2:
					// Only the defense multiplier changes per type. Any type outside 1 to 4 leaves
					// the previous stat texts in place.
					DefenseText.text = "Defesa: " + 30 * Level * AttackStat;
					AttackText.text = "Ataque: " + (10 - DefenseStat + Level);
					break;
				case 3:
					DefenseText.text = "Defesa: " + 40 * Level * AttackStat;
					AttackText.text = "Ataque: " + (10 - DefenseStat + Level);
					break;
				case 4:
					DefenseText.text = "Defesa: " + 100 * Level * AttackStat;	
					AttackText.text = "Ataque: " + (10 - DefenseStat + Level);
					break;
				default:

					break;
			}
		}
	}
}
