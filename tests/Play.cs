/*
 * Shared helpers that the test classes import with using static. Boot resets the static services
 * and the saves and then starts the game. Send, Load and the query helpers act on scene objects
 * found by name. Boot replaces log with a new writer, so Count sees only console lines written
 * since the latest Boot.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as example/ does, in a fresh process's state, and plays it: the engine stand-in is one per process.
static class Play
{
    public static StringWriter log;

    public static void Boot(bool keepSaves = false)
    {
        // keepSaves lets a test reboot over the same PlayerPrefs to check what was persisted.
        if (!keepSaves) PlayerPrefs.DeleteAll();
        // These billing, Facebook, game service and ad objects and flags are static. Resetting
        // them keeps one test's state from carrying into the next.
        MnPurchase.isConnected = false;
        UM_InAppPurchaseManager.Client = new UM_InAppPurchaseManager();
        SPFacebook.Instance = new SPFacebook();
        UM_GameServiceManager.Instance = new UM_GameServiceManager();
        UM_AdManager.IsInited = UM_AdManager.noFill = AudienceNetwork.InterstitialAd.noFill = false;
        Console.SetOut(log = new StringWriter());
        Game.Boot();
    }

    public static void Send(string name, string message, object value = null)
    {
        GameObject.Find(name).SendMessage(message, value);
        // One frame runs after every message, so handlers that act on the next frame have finished
        // before the caller asserts.
        Host.Frame();
    }

    public static void Load(string scene)
    {
        Singleton<MnLoader>.ins.LoadLevel(scene);
        Host.Wait(1f);
    }

    /// <summary>
    /// This uses UnityEngine.Object's implicit bool conversion, which is true only when Find
    /// returned an active object.
    /// </summary>
    public static bool Shown(string name) => GameObject.Find(name);
    public static string Text(string name) => GameObject.Find(name).GetComponent<UILabel>().text;
    public static float Fill(string name) => GameObject.Find(name).GetComponent<UISprite>().fillAmount;
    /// <summary>
    /// Lines must match the text exactly once trimmed, and every matching line is counted.
    /// </summary>
    public static int Count(string line) => log.ToString().Split('\n').Count(l => l.Trim() == line);
    public static SavePlayer player => Singleton<MnPlayer>.ins.savePlayer;
    public static SaveAssetBody truck => Singleton<MnAssets>.ins.saveAssetBodyCur;
}
