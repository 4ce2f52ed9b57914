/*
 * Plays a timed splash sequence driven by the seconds since start. From 4 s it plays the clip
 * once, after 7 s it requests and shows an interstitial and a banner a single time, between 8 and
 * 8.5 s it shows the logo, and after 10 s it loads the "Menu" scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SplashScreen : MonoBehaviour {

	public float time;
	public AudioClip iTune;
	public AudioSource SplashAudio;
    public Image LogoImage;
    public Image painel;
    public bool admob;

    // Use this for initialization
    void Start () {

        SplashAudio = GetComponent<AudioSource>();
	
	}
	
	// Update is called once per frame
	void Update () {

        time = time + Time.deltaTime;

        if (time > 4)
            RunSequence();
	
	}

    /// <summary>
    /// The handlers are attached while the object is enabled and detached when it is disabled, so
    /// the plugin's events stop calling this object.
    /// </summary>
    void OnEnable()
    {
        GoogleMobileAdsPlugin.ReceivedAd += HandleReceivedAd;
        GoogleMobileAdsPlugin.FailedToReceiveAd += HandleFailedToReceiveAd;
    }

    void OnDisable()
    {
        GoogleMobileAdsPlugin.ReceivedAd -= HandleReceivedAd;
        GoogleMobileAdsPlugin.FailedToReceiveAd -= HandleFailedToReceiveAd;
    }

    public void HandleReceivedAd()
    {
        print("HandleReceivedAd event received");
    }

    public void HandleFailedToReceiveAd(string message)
    {
        print("HandleFailedToReceiveAd event received with message:");
        print(message);
    }

    void RunSequence()
    {

		// The time < 5 check stops the clip from being restarted after it finishes later in the
		// sequence.
		if(!SplashAudio.isPlaying && time < 5)
        {

			SplashAudio.clip = iTune;
			SplashAudio.loop = false;
			SplashAudio.Play();

		}
		
		if(time > 7 && admob == false)
        {

            GoogleMobileAdsPlugin.CreateInterstitial("YOUR_INTERSTITIAL_AD_UNIT_ID");
            GoogleMobileAdsPlugin.RequestInterstitial(false /*isTesting*/);
            GoogleMobileAdsPlugin.ShowInterstitial();

            GoogleMobileAdsPlugin.CreateBannerView("YOUR_BANNER_AD_UNIT_ID", GoogleMobileAdsPlugin.AdSize.Banner, true);
            GoogleMobileAdsPlugin.RequestBannerAd(false /*isTesting*/);
            GoogleMobileAdsPlugin.ShowBannerView();

            // Setting admob stops the ads from being created and requested again on later frames.
            admob = true;
		
		}
        
		if(time > 8 && time < 8.5)
        {
		
			painel.color = Color.white;
			LogoImage.enabled = true;
		
		}

		if(time > 10)
        {
            Application.LoadLevel("Menu");
		}
	
	}
}
