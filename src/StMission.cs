/*
 * Static fields that carry the active mission's data between scenes, since static values outlive
 * scene loads. ClearMission sets every one back to 0 or an empty string, and ButtonAgain saves id
 * as the next mission.
 */
using System;
using UnityEngine;

/// <summary>
/// Lista do Mission2 (World)
/// </summary>
public static class StMission {

    public static byte id;
    public static int time;
    public static int cash;
    public static int cashSecond;
    public static byte idDolly;
    public static byte idDollyTexture;
    public static string nameCompany;
    public static string nameIconCompany;

    public static void ClearMission() {
        id = 0;
        time = 0;
        cash = 0;
        cashSecond = 0;
        idDolly = 0;
        idDollyTexture = 0;
        nameCompany = String.Empty;
        nameIconCompany = String.Empty;
    }

}
