using UnityEngine;

public class admob : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// The banner is created, requested and shown once before leaving the scene.
		GoogleMobileAdsPlugin.CreateBannerView("YOUR_AD_UNIT_ID", GoogleMobileAdsPlugin.AdSize.Banner, true);
		GoogleMobileAdsPlugin.RequestBannerAd(false);
		GoogleMobileAdsPlugin.ShowBannerView();
	}
	
	// Update is called once per frame
	void Update () {
		// Leaves for Menu on the first frame.
		Application.LoadLevel("Menu");
	}
}
