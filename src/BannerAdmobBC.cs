/*
 * Shows one bottom-center banner through UM_AdManager when the component starts, creating it on
 * first use and re-showing the saved id after that. The static id and flag outlive scenes, and a
 * loading screen turning on hides the banner.
 */
using UnityEngine;

public class BannerAdmobBC : MonoBehaviour
{
	static bool isCreated;
	static TextAnchor textAnchor = TextAnchor.LowerCenter;
	static GADBannerSize adSize = GADBannerSize.BANNER;
	static int idBanner = -255;

	void Start()
	{
		Show();
	}

	static void Show()
	{ 
		MnDebug.Log("Show");

		if(isCreated)
		{
			UM_AdManager.ShowBanner(idBanner);
		}
		else
		{
			Create();
		}	
		
		// Subscribed again on each Show; the handler removes itself after hiding.
		MnLoader.onLoadingScreen += OnLoadingScreen;
	}

	static void Hide()
	{ 
		MnDebug.Log("Hide");

		UM_AdManager.HideBanner(idBanner);
	}

	static void Create()
	{ 
		MnDebug.Log("Create");

		isCreated = true;
		idBanner = UM_AdManager.CreateAdBanner(textAnchor, adSize);
	}

	static void OnLoadingScreen(bool value)
	{
		if(value)
		{ 
			Hide();
			MnLoader.onLoadingScreen -= OnLoadingScreen;
		}
	}
}
