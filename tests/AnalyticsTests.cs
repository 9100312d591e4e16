/*
 * Checks the game's analytics wiring through the shared GameData instance and the event lists that
 * GameAnalytics and FB record. At startup, a player with no games played gets a test group drawn
 * against groupChance; the group is saved and reported as custom dimension one. A player who has
 * already played gets no group. Level start, finish and failure events go out only with consent,
 * and Facebook gets them only when it is initialised. GameData save and reload, and the remote ad
 * delay, are checked as well.
 */
using System.Linq;
using System.Threading;
using Facebook.Unity;
using Firebase.RemoteConfig;
using GameAnalyticsSDK;
using UnityEngine;
using Xunit;

public class AnalyticsTests
{
    [Fact]
    public void StartGivesAFreshPlayerATestGroupAndSavesIt()
    {
        var data = GameData.Instance;
        data.GamesPlayed = 0;
        data.TestGroup = GameData.TestGroupDimension.NotDefined;
        // With groupChance at 1 the fresh player must land in group B. Further down, 0 gives group
        // A.
        Engine.Set(GameSettings.Instance, "groupChance", 1f);

        // Runs the load-time startup hooks of the assembly that holds AppAnalytics, as at app
        // launch.
        Engine.RunInitializeOnLoadMethods(typeof(AppAnalytics).Assembly);

        Assert.True(GameAnalytics.Initialized);
        Assert.True(FB.IsInitialized);
        Assert.Equal(GameData.TestGroupDimension.TestGroupB, data.TestGroup);
        // Load reads from disk, so this shows the group was saved and not just set in memory.
        Assert.Equal(GameData.TestGroupDimension.TestGroupB, GameData.Load().TestGroup);
        Assert.Equal("TestGroupB", GameAnalytics.CustomDimension01);

        data.TestGroup = GameData.TestGroupDimension.NotDefined;
        Engine.Set(GameSettings.Instance, "groupChance", 0f);
        AppAnalytics.Initialize();
        Assert.Equal(GameData.TestGroupDimension.TestGroupA, data.TestGroup);

        data.TestGroup = GameData.TestGroupDimension.NotDefined;
        data.GamesPlayed = 3;
        // The dimension is cleared first so that the null check below proves nothing was set for a
        // returning player.
        GameAnalytics.SetCustomDimension01(null);
        AppAnalytics.Initialize();
        Assert.Equal(GameData.TestGroupDimension.NotDefined, data.TestGroup);
        Assert.Null(GameAnalytics.CustomDimension01);
    }

    [Fact]
    public void LevelEventsGoOutOnlyWithConsent()
    {
        var data = GameData.Instance;
        data.AnalyticsConsent = true;
        data.CurrentLevel = 24;
        FB.IsInitialized = true;
        FB.SentEvents.Clear();
        GameAnalytics.SentEvents.Clear();

        AppAnalytics.LevelStart();
        AppAnalytics.LevelFinish();
        AppAnalytics.LevelFailed();

        Assert.Equal(new[] { "Start:Level-24", "Complete:Level-24:1", "Design:LevelComplete:Level-24:1", "Fail:Level-24" }, GameAnalytics.SentEvents);
        // The achieved-level name uses CurrentLevel + 1. So level 24 reports Level_25_Completed,
        // while fb_level carries 24.
        Assert.Equal(new[] { "CompleteLevel_24", "fb_mobile_level_achieved", "Level_25_Completed", "FailLevel_24" }, FB.SentEvents.Select(e => e.logEvent));
        Assert.Equal(24, FB.SentEvents[1].parameters["fb_level"]);

        data.CurrentLevel = 49;
        AppAnalytics.LevelFinish();
        Assert.Equal("Level_50_Completed", FB.SentEvents.Last().logEvent);

        // With Facebook not initialised only its events drop; GameAnalytics still records the
        // completion.
        FB.IsInitialized = false;
        FB.SentEvents.Clear();
        AppAnalytics.LevelFinish();
        Assert.Empty(FB.SentEvents);
        Assert.Equal("Design:LevelComplete:Level-49:1", GameAnalytics.SentEvents.Last());

        data.AnalyticsConsent = false;
        FB.IsInitialized = true;
        GameAnalytics.SentEvents.Clear();
        AppAnalytics.LevelStart();
        AppAnalytics.LevelFinish();
        AppAnalytics.LevelFailed();
        Assert.Empty(GameAnalytics.SentEvents);
        Assert.Empty(FB.SentEvents);
    }

    [Fact]
    public void SavedTestGroupAndSoundStateComeBackAfterAReload()
    {
        var data = GameData.Instance;
        data.TestGroup = GameData.TestGroupDimension.TestGroupA;
        data.SoundIsOn = false;
        data.Save();
        // The flag is changed after Save, so the reload can only show false if it came from the
        // saved file.
        data.SoundIsOn = true;

        var reloaded = GameData.Load();

        Assert.Equal(GameData.TestGroupDimension.TestGroupA, reloaded.TestGroup);
        Assert.False(reloaded.SoundIsOn);
    }

    [Fact]
    public void AdDelayIsTheDefaultUntilAFetchIsActivated()
    {
        FirebaseRemoteConfig.Published.Clear();
        var config = Scene.Add<RemoteConfig>();
        Engine.Step();
        Assert.Equal(25, config.AdDelay);

        // Published values apply only once a fetch is activated, which is not tied to Engine.Step.
        // So the check polls for up to five seconds.
        FirebaseRemoteConfig.Published["int_ad_delay"] = 40L;
        Scene.Add<RemoteConfig>();
        Engine.Step();
        Assert.True(SpinWait.SpinUntil(() => RemoteConfig.Instance.AdDelay == 40, 5000));
    }
}
