/*
 * Edits three saved options ("optimizationObj", "optimizationAI", "optimizationWater") through
 * three toggles. Each toggle is on when its key is missing or stored as 1. Start loads the toggles
 * and opens the options panel at once on a first run. ToggleOptions reloads the toggles from
 * PlayerPrefs and flips panel visibility, and the two ApplyAndPlay methods save the toggles as 1
 * or 0 and load a game scene. Update shows or hides OptionsPanel every frame from ActiveOpt.
 */
using UnityEngine;
using UnityEngine.UI;

public class OptionsMenu : MonoBehaviour {

	public Toggle h0Toggle;
    public Toggle h1Toggle;
    public Toggle h2Toggle;
    /// <summary>
    /// Sets OptionsPanel visibility through Update. Start sets it on a first run and ToggleOptions
    /// flips it.
    /// </summary>
    public bool ActiveOpt;
    public bool ReserveFlag;
    public GameObject OptionsPanel;

    public Image OptionsFrame;

    // Use this for initialization
    void Start () {

        ActiveOpt = false;

        if (PlayerPrefs.HasKey("optimizationObj"))
        {
            if (PlayerPrefs.GetInt("optimizationObj") == 1)
            {
                h0Toggle.isOn = true;
            }
            else
                h0Toggle.isOn = false;
        }
        else
            h0Toggle.isOn = true;

        if (PlayerPrefs.HasKey("optimizationAI"))
        {
            if (PlayerPrefs.GetInt("optimizationAI") == 1)
            {
                h1Toggle.isOn = true;
            }
            else
                h1Toggle.isOn = false;
        }
        else
            h1Toggle.isOn = true;


        if (PlayerPrefs.HasKey("optimizationWater"))
        {
            if (PlayerPrefs.GetInt("optimizationWater") == 1)
            {
                h2Toggle.isOn = true;
            }
            else
                h2Toggle.isOn = false;
        }
        else
            h2Toggle.isOn = true;

        // When none of the checked keys is saved, the panel opens at once and the frame is hidden.
        // Once ApplyAndPlay has written "optimizationObj", this branch no longer runs.
        if (!PlayerPrefs.HasKey("optimizationObj") && !PlayerPrefs.HasKey("optimizationA") && !PlayerPrefs.HasKey("optimizationWater"))
        {
            OptionsFrame.enabled = false;
            ActiveOpt = true;
        }
        else
            OptionsFrame.enabled = true;

	}
	
	// Update is called once per frame
	void Update () {
	
        if(ActiveOpt)
            OptionsPanel.SetActive(true);
        else
            OptionsPanel.SetActive(false);

	}
    /// <summary>
    /// Saves all three keys before loading "Game", so the choice is stored before the next scene
    /// and the next run of Start here.
    /// </summary>
    public void ApplyAndPlay()
    {
        if (h0Toggle.isOn)
        {
            PlayerPrefs.SetInt("optimizationObj", 1);
        }
        else
            PlayerPrefs.SetInt("optimizationObj", 0);

        if (h1Toggle.isOn)
        {
            PlayerPrefs.SetInt("optimizationAI", 1);
        }
        else
            PlayerPrefs.SetInt("optimizationAI", 0);

        if (h2Toggle.isOn)
        {
            PlayerPrefs.SetInt("optimizationWater", 1);
        }
        else
            PlayerPrefs.SetInt("optimizationWater", 0);

        Application.LoadLevel("Game");

    
    }

    /// <summary>
    /// Saves the same way as ApplyAndPlay but loads "GameFase2" instead.
    /// </summary>
    public void ApplyAndPlayPhase2()
    {
        if (h0Toggle.isOn)
        {
            PlayerPrefs.SetInt("optimizationObj", 1);
        }
        else
            PlayerPrefs.SetInt("optimizationObj", 0);

        if (h1Toggle.isOn)
        {
            PlayerPrefs.SetInt("optimizationAI", 1);
        }
        else
            PlayerPrefs.SetInt("optimizationAI", 0);


        if (h2Toggle.isOn)
        {
            PlayerPrefs.SetInt("optimizationWater", 1);
        }
        else
            PlayerPrefs.SetInt("optimizationWater", 0);

        Application.LoadLevel("GameFase2");


    }

    /// <summary>
    /// Reloading the toggles from saved values first means any unsaved toggle changes are thrown
    /// away whenever the panel is opened or closed.
    /// </summary>
    public void ToggleOptions()
    {
        if (PlayerPrefs.HasKey("optimizationObj"))
        {
            if (PlayerPrefs.GetInt("optimizationObj") == 1)
            {
                h0Toggle.isOn = true;
            }
            else
                h0Toggle.isOn = false;
        }
        else
            h0Toggle.isOn = true;

        if (PlayerPrefs.HasKey("optimizationAI"))
        {
            if (PlayerPrefs.GetInt("optimizationAI") == 1)
            {
                h1Toggle.isOn = true;
            }
            else
                h1Toggle.isOn = false;
        }
        else
            h1Toggle.isOn = true;


        if (PlayerPrefs.HasKey("optimizationWater"))
        {
            if (PlayerPrefs.GetInt("optimizationWater") == 1)
            {
                h2Toggle.isOn = true;
            }
            else
                h2Toggle.isOn = false;
        }
        else
            h2Toggle.isOn = true;

        ActiveOpt = !ActiveOpt;
        
    }

}
