/*
 * Shows the saved player level and experience on the status screen. Start reads "lvl" and "xp"
 * from PlayerPrefs once and fills in the emblem, title, attribute texts, title outline color and
 * progress bar. Update blinks the emblem outline for level 3 and up, and shows or hides the status
 * panel from the Status flag, which CloseStatusLevel toggles. The level indexes EmblemSprites and
 * nextLvl directly, so both arrays need an entry at every level that can be saved.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelDisplay : MonoBehaviour {

	public int lvlInt;

	public int xpInt;

	public int[] nextLvl;

	public int Multiplier;

	public Scrollbar bar;

	public float progress;

	public float timeoutline;

	public Image EmblemImage;

	public Sprite[] EmblemSprites;

	public Outline em0bTitleOutline;

	public Outline em0bOutline;

	public Text TitleEm0b;

	public Text lvlText;

	public Text xpText;

	public Text DefAttributs;

	public Text AttckAttributs;

	public Text BarProgress;

	public int next;

	public bool ismenu;

    public bool Status;

    public GameObject StatusPanel;




    // Use this for initialization
    void Start () {

        if (PlayerPrefs.HasKey("lvl"))
            lvlInt = PlayerPrefs.GetInt("lvl");
        else
            lvlInt = 1;

        if (PlayerPrefs.HasKey("xp"))
            xpInt = PlayerPrefs.GetInt("xp");
        else
            xpInt = 0;

        EmblemImage.sprite = EmblemSprites[lvlInt];

        switch(lvlInt)
        {
            case 1: TitleEm0b.text = "Novato"; break;
            case 2: TitleEm0b.text = "Marujo"; break;
            case 3: TitleEm0b.text = "Capitão"; break;
            case 4: TitleEm0b.text = "Rei"; break;
            case 5: TitleEm0b.text = "Imperador"; break;
            default: break;
        }

        //DefAttributs
	    if(lvlInt < 5)
        {
            // Below level 5 both attribute texts show the level number; at level 5 or above both
            // read "Max".
            DefAttributs.text = "Def: +1 - " + lvlInt.ToString();
            AttckAttributs.text = "Attack: +1 - " + lvlInt.ToString();

        }
	    else
        {
		
            DefAttributs.text = "Max";
            AttckAttributs.text = "Max";
		
		}


        //lvlText - xpText - BarProgress
        lvlText.text = lvlInt.ToString();
        xpText.text = xpInt.ToString();
        BarProgress.text = xpInt.ToString() + "/" + nextLvl[lvlInt].ToString();

        // Outline color is black up to level 1, blue for levels 3 and 4, and yellow from 5; any
        // other level keeps the color set in the scene.
        if(lvlInt <= 1)
        {

            em0bTitleOutline.effectColor = Color.black;

        }

        if(lvlInt >= 3 && lvlInt < 5)
        {

            em0bTitleOutline.effectColor = Color.blue;

        }

        if(lvlInt >= 5)
        {
            em0bTitleOutline.effectColor = Color.yellow;
        }

        // Experience still needed for the next level, e.g. a threshold of 100 with 40 xp gives 60.
        next = nextLvl[lvlInt] - xpInt;


        if(xpInt > 0)
        {
		
		    // The bar shows xp over the threshold; 40 of 100 is 0.4.
		    bar.size = (float)xpInt / nextLvl[lvlInt];
		
		}
        
		// Together with the branch above this covers every xp value; zero or negative xp empties
		// the bar.
		if(xpInt < 1)
        {
		
			bar.size = 0;
		
		}
	
	}
	
	// Update is called once per frame
	void Update () {

        if (lvlInt < 3)
            em0bOutline.enabled = false;

        if(lvlInt >= 3)
        {
            // Time adds up until it passes 1 s. The outline is then enabled for that single frame
            // and the timer restarts, which gives a short flash about once per second.
            timeoutline = timeoutline + Time.deltaTime;

            if(timeoutline > 1)
            {
                em0bOutline.enabled = true;
                timeoutline = 0;
            }
            else
                em0bOutline.enabled = false;
        }

        if(Status)
            StatusPanel.SetActive(true);
        else
            StatusPanel.SetActive(false);

        // A dead player hides the panel unless ismenu is set, which overrides the Status-driven
        // choice made just above.
        if(Player.isdead == false)
        {
		

            if(Status)
                StatusPanel.SetActive(true);
            else
                StatusPanel.SetActive(false);

        }
        else if(ismenu == false)
        {
            StatusPanel.SetActive(false);

		}
	
	}

    /// <summary>
    /// Flips Status; Update applies the change on the next frame.
    /// </summary>
    public void CloseStatusLevel()
    {
        Status = !Status;
    }
}
