/*
 * Loads an Audience Network banner on start and, once it has loaded, shows it at screen height
 * minus its 50-unit height. It disposes the banner when a loading screen turns on.
 */
using UnityEngine;
using AudienceNetwork;
using AudienceNetwork.Utility;

public class BannerFacebookBC : MonoBehaviour
{
	static AdView adView = null;
	string idBanner;

	void Start()
	{ 
		idBanner = "YOUR_PLACEMENT_ID";
		Create();
	}

	void Create()
	{ 
		MnLoader.onLoadingScreen += OnLoadingScreen;

		adView = new AdView(idBanner, AdSize.BANNER_HEIGHT_50);
		adView.Register(this.gameObject);
		
		// The view is only shown in this callback, after the ad has loaded.
		adView.AdViewDidLoad = (() =>
		                        {                            
			adView.Show(AdUtility.height() - 50);
		});
		
		adView.LoadAd();
	}

	void Destroy()
	{ 
		MnLoader.onLoadingScreen -= OnLoadingScreen;
		adView.Dispose();
	}

	void OnLoadingScreen(bool value)
	{
		if(value)
		{
			Destroy();
		}
	}
}
