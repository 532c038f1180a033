/*
 * Checks rules that need no user input: the save round trip of a truck's state, language to
 * country mappings, the mission reset and DelayTrigger timing. The tests that touch only statics
 * or PlayerPrefs skip Play.Boot. The timer test calls Game.Boot itself before using Host.Wait.
 */
using UnityEngine;
using Xunit;

public class RulesTests
{
    [Fact]
    public void SavedTruckStateRoundTripsAndNothingStoredKeepsTheFields()
    {
        PlayerPrefs.DeleteAll();
        var saved = new SaveAssetBody { id = 3, owned = true, lastColor = 2, lastWheel = 1, fuel = 0.25f, damage = 0.5f, wheels = new[] { true, false }, paints = new[] { false, true } };
        saved.Save();
        // A new object carrying only the same id reads back every field Save wrote, including both
        // bool arrays, and assetName comes out as the type name.
        var loaded = new SaveAssetBody { id = 3 };
        loaded.Load();
        Assert.Equal((3, true, 2, 1, 0.25f, 0.5f), (loaded.id, loaded.owned, loaded.lastColor, loaded.lastWheel, loaded.fuel, loaded.damage));
        Assert.Equal(saved.wheels, loaded.wheels);
        Assert.Equal(saved.paints, loaded.paints);
        Assert.Equal("SaveAssetBody", loaded.assetName);

        // With nothing stored under id 4, Load keeps the values the fields already had: owned
        // false, fuel 0.75 and damage 1.
        var fresh = new SaveAssetBody { id = 4, fuel = 0.75f };
        fresh.Load();
        Assert.Equal((4, false, 0.75f, 1f), (fresh.id, fresh.owned, fresh.fuel, fresh.damage));
    }

    [Fact]
    public void CountryCodesAndLanguageNamesFallBackToUnknown()
    {
        Assert.Equal("CZ", SystemLanguage.Czech.ToCountryCode());
        Assert.Equal("BG", SystemLanguage.Bulgarian.ToCountryCode());
        // Catalan maps to ES. A value outside the enum, such as 999, falls back to US, and
        // ToCountryLang falls back to ENGLISH for Japanese.
        Assert.Equal("ES", SystemLanguage.Catalan.ToCountryCode());
        Assert.Equal("US", ((SystemLanguage)999).ToCountryCode());
        Assert.Equal("GERMAN", SystemLanguage.German.ToCountryLang());
        Assert.Equal("ENGLISH", SystemLanguage.Japanese.ToCountryLang());
    }

    [Fact]
    public void ClearMissionResetsNumbersAndEmptiesNames()
    {
        StMission.id = 7;
        StMission.cash = 900;
        // A null name still comes back as an empty string.
        StMission.nameCompany = null;
        StMission.ClearMission();
        Assert.Equal((0, 0, "", ""), (StMission.id, StMission.cash, StMission.nameCompany, StMission.nameIconCompany));
    }

    [Fact]
    public void DelayTriggerFiresAfterItsDelayScaledOrUnscaled()
    {
        Game.Boot();
        var trigger = new GameObject("Trigger").AddComponent<UnityEngine.EventSystems.DelayTrigger>();
        int calls = 0;
        trigger.delayedCall = new UnityEngine.Events.UnityEvent();
        trigger.delayedCall.AddListener(() => calls++);
        // With time scale 0 the trigger still fires near 1 s in its default mode: nothing at 0.9
        // s, and one call by 1.1 s.
        Time.timeScale = 0f;
        trigger.Call();
        Host.Wait(0.9f);
        Assert.Equal(0, calls);
        Host.Wait(0.2f);
        Assert.Equal(1, calls);

        // In scaled mode, two seconds at scale 0 do nothing. Once the scale is back to 1, 1.1 s is
        // enough for the second call.
        trigger.isUnscaled = false;
        trigger.Call();
        Host.Wait(2f);
        Assert.Equal(1, calls);
        Time.timeScale = 1f;
        Host.Wait(1.1f);
        Assert.Equal(2, calls);
    }
}
