using UnityEngine;
using System.Collections;
using System.Xml;
using System.Collections.Generic;

public class MnAdvertisement : Singleton<MnAdvertisement>
{
	static Dictionary<string, string> infoAdvert = new Dictionary<string, string>();
	public string urlPath = "http://www.game-studio.example/ads/ts17.xml";
	string idInterstitialAdvert = "admob";
	bool isSet;

	void Start()
	{
		StartCoroutine(LoadUrlXml());
	}

	IEnumerator LoadUrlXml()
	{ 
		MnDebug.Log("LoadUrlXml");
		WWW www = new WWW(urlPath);
		yield return www;
		
		if(www.error == null)
		{
			MnDebug.Log("LoadUrlXml Ok");
			
			XmlDocument xmlDocument = new XmlDocument();
			xmlDocument.XmlResolver = null;
			xmlDocument.LoadXml(www.text);
			
			string idPlatform = "key";
			
			#if UNITY_ANDROID
			idPlatform = "idAndroid";
			#elif UNITY_IOS
			idPlatform = "idIOS";
			#elif UNITY_WP8
			idPlatform = "idWindows";
			#endif
			
			infoAdvert = new Dictionary<string, string>();
			infoAdvert.Clear();
			
			foreach(XmlNode node in xmlDocument.GetElementsByTagName("InfoAdvert"))
			{
				string key = node["key"].InnerText;
				string id = node[idPlatform].InnerText;
				infoAdvert.Add(key, id);
			}
			
			TryGetIds();
		}
		else
		{
			MnDebug.Log("LoadUrlXml fail");
		}
        
		isSet = true;
		www.Dispose();
		www = null;
	}
	
	void TryGetIds()
	{ 
		if(infoAdvert.TryGetValue("Interstitial-Advert-" + CountryCode.ToCountryCode(Application.systemLanguage), out idInterstitialAdvert))
		{
			MnDebug.Log(CountryCode.ToCountryCode(Application.systemLanguage) + ": Ads: " + idInterstitialAdvert);
		}
		else
		{
			infoAdvert.TryGetValue("Interstitial-Advert", out idInterstitialAdvert);
			MnDebug.Log("Ads: " + idInterstitialAdvert);
		}
	}

	public void LoadInterstitialAdLate(float value)
	{
		Invoke("LoadInterstitialAd", value);
	}

	public void LoadInterstitialAd()
	{ 
		if(!isSet) return;

		switch(idInterstitialAdvert)
		{
			default:
				Singleton<MnUltimate>.ins.LoadInterstitialAd();
				break;
			
			case "unity":
				break;

			case "facebook":
				Singleton<MnFbAudience>.ins.LoadInterstitialAd();
				break;
		}
	}
	
	public void ShowInterstitialAdLate(float value)
	{
		Invoke("ShowInterstitialAd", value);
	}
	
	public void ShowInterstitialAd()
	{ 
		if(!isSet) return;

		switch(idInterstitialAdvert)
		{
			default:
				Singleton<MnUltimate>.ins.ShowInterstitialAd();
				break;
			
			case "unity":
				Singleton<MnUnity>.ins.ShowInterstitialAd();
				break;

			case "facebook":
				Singleton<MnFbAudience>.ins.ShowInterstitialAd();
				break;
		}
	}
}
