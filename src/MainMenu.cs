/*
 * Runs the main menu from saved PlayerPrefs values and per-frame flags. Start shows the tutorial
 * on first launch, initializes ads, shows the record, the level emblem and the greeting, and seeds
 * the "buff" and "TimeBuff" keys. Update reacts to the first tap (ExButton) and to the shop and
 * upgrade toggles, counts down the buff timer, and animates the title fade, the tap prompt and the
 * ad fader. ShowAds plays a rewarded video, and AdCall uses its result to raise the buff count and
 * its remaining time. StartGame loads the game scene asynchronously while the progress bar follows
 * the load.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class MainMenu : MonoBehaviour {

	public Image title;
	
	public float TimeFade;
	
	public Text Touch;
	
	public float TimeTouch;
	
	public bool ExButton;
	
	public GameObject MainButtons;
	
	public Image BackPanel;

    public bool isupgrade;

    public GameObject EmblemPanel;

    public GameObject AmmoPanel;

    public GameObject meCash;

    public GameObject upgrade;

	public GameObject TutorialPanel;

	public GameObject xpBuff0;

	public bool isbuff;

    public GameObject Ads;

    public Image AdsFader;

    public Scrollbar progress;

    public Animator ShipAnimator;

    public Animator Ship2Animator;
	
	public Animator _upgrade;

    public Image MenuEmblemImage;

    public Outline _em0bOutline;

    public Text TitleEm0b;

    public Text LvlText;

    public Text TmeBuff;

    public Sprite[] EmblemSprites;

    public int Level;

    public float timeoutline;

    public float Time00;

    public float AdsAlpha;

    public Text Multiplayer;

    public float SpareTimer;

    public Text Single;

    public Text BuffText;

    public Text BuffHudText;

    public bool shop;

    public Animator aShop;

    public GameObject ShopPanel;

    public float timeshop;

    public Text GreetingText;







    // Use this for initialization
    void Start () {

        AdsAlpha = 0.5f;

        // The "novato" key records that the tutorial has been shown, so it opens by itself only on
        // the first launch.
        if (false == PlayerPrefs.HasKey("novato"))
        {

            PlayerPrefs.SetInt("novato", 1);

            TutorialPanel.SetActive(true);

        }


        UnityEngine.Advertisements.Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID", false);

        if (PlayerPrefs.HasKey("rH"))
        {

            Single.text = PlayerPrefs.GetInt("rH").ToString();

        }

        else
            Single.text = "0";

        if (PlayerPrefs.HasKey("lvl"))
        {

            Level = PlayerPrefs.GetInt("lvl");

        }
        else
            Level = 1;

        if (false == PlayerPrefs.HasKey("buff"))
        {
            PlayerPrefs.SetInt("buff",0);
        }

        if (false == PlayerPrefs.HasKey("TimeBuff"))
        {
            PlayerPrefs.SetFloat("TimeBuff", 0);
        }

        // Level indexes EmblemSprites directly, so the array needs an entry for each level that
        // can be saved.
        MenuEmblemImage.sprite = EmblemSprites[Level];
        LvlText.text = Level.ToString();

        switch (Level)
        {
            case 1: TitleEm0b.text = "Novato"; break;
            case 2: TitleEm0b.text = "Marujo"; break;
            case 3: TitleEm0b.text = "Capitão"; break;
            case 4: TitleEm0b.text = "Rei"; break;
            case 5: TitleEm0b.text = "Imperador"; break;
            default: break;
        }


        // Level 1 gets no greeting here, so its text stays as set in the scene.
        switch (Level)
        {
            case 2: GreetingText.text = "Oi, Marujo"; break;
            case 3: GreetingText.text = "Oi, Capitão"; break;
            case 4: GreetingText.text = "Oi, Rei"; break;
            case 5: GreetingText.text = "Oi, Imperador"; break;
        }

	
	}
	
	// Update is called once per frame
	void Update () {
	
	// Nothing here ever clears ExButton once the first tap sets it. This block therefore reapplies
	// the menu layout and restarts these animations every frame.
	if(ExButton)
        {
		
			Color c = Color.black;
		
			MainButtons.SetActive(true);

			c.a = 0.5f;

			BackPanel.color = c;

			Touch.text = string.Empty;
			ShipAnimator.Play("jr_2");
			Ship2Animator.Play("jr");
			_upgrade.Play("upgrade");
			EmblemPanel.SetActive(true);
			AmmoPanel.SetActive(true);
		    
            Ads.SetActive(true);
            meCash.SetActive(true);
		}

        if(shop)
        {
            aShop.Play("shop_down");
            ShopPanel.SetActive(true);
        }
        else
        {
            aShop.Play("shop_up");
        }

        // The order matters. An expired timer clears the buff first, then a running buff ticks
        // down, then a cleared buff zeroes its timer, which keeps the two keys consistent.
        if (PlayerPrefs.GetFloat("TimeBuff") <= 0)
            PlayerPrefs.SetInt("buff", 0);

	    if(PlayerPrefs.HasKey("buff") && PlayerPrefs.GetInt("buff") > 0 && PlayerPrefs.HasKey("TimeBuff") && PlayerPrefs.GetFloat("TimeBuff") > 0)
        {

            float timer = PlayerPrefs.GetFloat("TimeBuff");

            // The timer drops by 0.01 per second, so the 10 units added by a finished ad last
            // about 1000 seconds.
            timer = timer - 0.01f * Time.deltaTime;

            PlayerPrefs.SetFloat("TimeBuff",timer);
        
		}

        if (PlayerPrefs.GetInt("buff") < 1)
            PlayerPrefs.SetFloat("TimeBuff",0);

        TmeBuff.text = PlayerPrefs.GetFloat("TimeBuff").ToString();

        if (PlayerPrefs.GetInt("buff") > 0)
        {
            // The buff count is shown in tens of percent, so a count of 3 reads "30%".
            BuffText.text = PlayerPrefs.GetInt("buff").ToString() + "0%";
            BuffHudText.text = PlayerPrefs.GetInt("buff").ToString() + "0%";
        }
        else
        {
            BuffText.text = "0%";
            BuffHudText.text = "0%";
        }

            if (PlayerPrefs.GetInt("buff") <= 8 && ExButton == true)
        {
            Ads.SetActive(true);
        }
        // Nine buffs is the cap: the ad button hides at 9 or more, and ShowAds does nothing at
        // exactly 9.
        if (PlayerPrefs.GetInt("buff") >= 9)
        {
            Ads.SetActive(false);
        }
        
		if(Level >= 3)
        {
            timeoutline = timeoutline + Time.deltaTime;

            if(timeoutline > 1)
            {
                _em0bOutline.enabled = true;
                timeoutline = 0;
            }
            else
                _em0bOutline.enabled = false;
        }

        // The first mouse release starts the menu. If no buff is active and the "primeirajogada"
        // key exists, the xp buff panel is also toggled.
        if (Input.GetKeyUp(KeyCode.Mouse0) && ExButton == false)
        {
            ExButton = true;

           if(PlayerPrefs.GetInt("buff") == 0 && PlayerPrefs.HasKey("primeirajogada"))
            {
                xPBuff();
            }
        }

        if (isbuff)
            xpBuff0.SetActive(true);
        else
            xpBuff0.SetActive(false);

		if(Input.GetKeyDown(KeyCode.Mouse0))
		{
			TutorialPanel.SetActive(false);
		}

		
		// The prompt stays visible while TimeTouch climbs to 1 s. It is then cleared for one frame
		// and the timer restarts, so it flickers about once per second until the first tap.
		if(TimeTouch < 1 && ExButton == false)
        {
		
			Touch.text = "Touch para iniciar";
			
			TimeTouch = TimeTouch + Time.deltaTime;
		
		}
        else
        {

			Touch.text = string.Empty;
			
			TimeTouch = 0;
		
		}
		
	    Color t = Color.white;
		
		if(TimeFade <= 1)
        {

			// Alpha rises by 0.5 per second, so the title fades in over about two seconds; after
			// that its color is left alone.
			TimeFade = TimeFade + 0.5f*Time.deltaTime;
			
			t.a = TimeFade;
		
		}
		
		if(TimeFade <= 1)
        {
			
			title.color = t;
		
		}


        // Time00 acts as a phase flag. Above 1, the fader fades out toward 0.1 alpha; otherwise it
        // fades back in to 0.5. Both run at 0.1 per second, so each half takes about four seconds.
        if(Time00 > 1)
        {
            AdsAlpha = AdsAlpha - 0.1f * Time.deltaTime;

            Color e = Color.black;

            e.a = AdsAlpha;

            AdsFader.color = e;

            if(AdsAlpha <= 0.1)
            {

                Time00 = 0;

            }

        }
        else
        {

            Color e = Color.black;

            AdsAlpha = AdsAlpha + 0.1f * Time.deltaTime;
            
            e.a = AdsAlpha;

            if(AdsAlpha >= 0.5)
            {

                Time00 = 1.1f;

            }
            AdsFader.color = e;
        }

        if (isupgrade)
            upgrade.SetActive(true);
        else
            upgrade.SetActive(false);

	}

	public void ShowAds()
    {

        // Nothing happens if no ad is ready. When one is shown, its result arrives later through
        // AdCall.
        if (PlayerPrefs.HasKey("buff"))
        {
            if (PlayerPrefs.GetInt("buff") != 9)
            {
                UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions();
                options.resultCallback = AdCall;
                if (UnityEngine.Advertisements.Advertisement.IsReady())
                {
                    UnityEngine.Advertisements.Advertisement.Show("rewardedVideoZone", options);

                }
            }
        }
    }

    public void ShowUpgrade()
    {

        isupgrade = !isupgrade;

    }

    void AdCall (UnityEngine.Advertisements.ShowResult result)
{
    
    // A finished video adds one buff and 10 timer units, a skipped one adds one buff and 5, and a
    // failure changes nothing.
    switch (result) {
	case UnityEngine.Advertisements.ShowResult.Finished:


				PlayerPrefs.SetInt("buff",PlayerPrefs.GetInt("buff") + 1);
				PlayerPrefs.SetFloat("TimeBuff",PlayerPrefs.GetFloat("TimeBuff") + 10);

		break;

		case UnityEngine.Advertisements.ShowResult.Failed:
		
					
		
		break;
		
		case UnityEngine.Advertisements.ShowResult.Skipped:

		

				PlayerPrefs.SetInt("buff",PlayerPrefs.GetInt("buff") + 1);
				PlayerPrefs.SetFloat("TimeBuff",PlayerPrefs.GetFloat("TimeBuff") + 5);


		break;
	}
}

    public void ToggleShop()
    {
        shop = !shop;
    }

    public void xPBuff()
    {
        isbuff = !isbuff;
        
    }

	public void StartGame()
    {
        StartCoroutine(GameLoad());
    }
	
	public void Credits()
	{
		
		Application.LoadLevel("Credits");

	}
	
	public void ExitGame()
    {
		
		Application.Quit();

	}

	public void ShowTutorial()
	{
		
		TutorialPanel.SetActive(true);
	
	}

    /// <summary>
    /// Runs as the coroutine that StartGame starts, yielding each frame until the scene load is
    /// done.
    /// </summary>
    public IEnumerator GameLoad() 
    {
        AsyncOperation async = Application.LoadLevelAsync("h1z1");
        
		while (!async.isDone) 
		{
			// A scrollbar size uses 0–1, as progress does.
			progress.size = async.progress;

            yield return null;

        }
    }   
}
