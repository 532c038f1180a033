/*
 * Switches scenes by index or name while showing a loading overlay. The async path holds scene
 * activation until progress reaches 100. The onLoadingScreen event sends true when loading starts
 * and false once the new level has loaded.
 */
using UnityEngine;
using System.Collections;
using System;

public class MnLoader : Singleton<MnLoader>
{
	/// <summary>
	/// The empty delegate lets the event be raised with no subscribers.
	/// </summary>
	public static event Action<bool> onLoadingScreen = delegate { };
	public bool loadAsync = true;
	public float progress;
	public GameObject uiLoading;
	public UILabel label;
	public UISprite sprite;

	AsyncOperation asyncLoad;

	public void LoadLevel(int val, bool showDefault = true)
	{
		SetLoadingScreen(showDefault);

		if(loadAsync)
		{
			StartCoroutine(LoadLevelAsync(val));
		}
		else
		{
			Application.LoadLevel(val);
		}
	}

	public void LoadLevel(string val, bool showDefault = true)
	{ 
		SetLoadingScreen(showDefault);

		if(loadAsync)
		{
			StartCoroutine(LoadLevelAsync(val));
		}
		else
		{
			Application.LoadLevel(val);
		}
	}

	public void Quit()
	{ 
		MnDebug.Log("Quit");
		Application.Quit();
	}

	IEnumerator LoadLevelAsync(int val)
	{
		asyncLoad = Application.LoadLevelAsync(val);
		asyncLoad.allowSceneActivation = false;
		progress = 0;
		
		// Activation is withheld, so Unity's progress stops at 0.9; adding the 0.1 offset gives
		// 100 and ends the loop.
		while (progress < 100)
		{
			UpdateProgress(asyncLoad.progress);
			yield return new WaitForEndOfFrame();
		}
		
		asyncLoad.allowSceneActivation = true;
		yield return asyncLoad;
	}

	IEnumerator LoadLevelAsync(string val)
	{
		asyncLoad = Application.LoadLevelAsync(val);
		asyncLoad.allowSceneActivation = false;
		progress = 0;
		
		while (progress < 100)
		{
			UpdateProgress(asyncLoad.progress);
			yield return new WaitForEndOfFrame();
		}
		
		asyncLoad.allowSceneActivation = true;
		yield return asyncLoad;
	}

	void UpdateProgress(float value)
	{
		// The offset maps 0–0.9 onto 0.1–1.0: 0.45 becomes 0.55, shown as "%55". Called with 0, it
		// shows "%10".
		value += 0.1f;
		progress = Mathf.RoundToInt(value * 100);
		label.text = "%" + progress.ToString();
		sprite.fillAmount = value;
	}

	void OnLevelWasLoaded(int level)
	{
		Debug.Log("OnLevelWasLoaded: " + level);
		SetLoadingScreen(false);
	}

	public void SetLoadingScreen(bool isActive)
	{
		MnApplication.OnGamePause(false);
		uiLoading.SetActive(isActive);
		UpdateProgress(0);
		onLoadingScreen(isActive);
	}
}
