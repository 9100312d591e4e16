/*
 * Initializes GameAnalytics and the Facebook SDK automatically when the game loads, optionally
 * places the player in an A/B test group, and reports level start, finish and failure to both
 * services. Every logging helper returns early unless GameData's AnalyticsConsent is set, so
 * nothing is sent without consent. Facebook helpers also drop events while FB.IsInitialized is
 * false, because FB.Init completes asynchronously through its callback. Progression names follow
 * the pattern "Level-" plus CurrentLevel, so level 7 is reported as "Level-7".
 */
using System.Collections.Generic;
using Facebook.Unity;
using GameAnalyticsSDK;
using UnityEngine;

public class AppAnalytics
{
    private static InitDelegate fs;

    /// <summary>
    /// Unity calls this by itself after the first scene loads, so no scene object has to invoke it.
    /// </summary>
    [RuntimeInitializeOnLoadMethod]
    public static void Initialize()
    {
        Debug.Log("Init App Analytics");
        
        /* Game Analytics initialization */
        GameAnalytics.Initialize();
        /* Game Analytics initialization is completed */
        
        /* Facebook initialization */
        FB.Init(() =>
        {
            Debug.Log("Facebook init completed");
        });
        /* Facebook initialization is completed */

        if (GameSettings.Instance.ABTesting)
        {
            InitializeABTesting();
        }
    }

    private static void InitializeABTesting()
    {
        // A group is drawn only on a first session with no group yet; later launches reuse the
        // saved value.
        if (GameData.Instance.GamesPlayed == 0 && GameData.Instance.TestGroup == GameData.TestGroupDimension.NotDefined)
        {
            Random.InitState(System.DateTime.Now.Millisecond);
            
            var randomValue = Random.Range(0f, 1f);
            
            // With GroupChance 0.3, a draw of 0.25 gives group B and 0.7 gives group A, so
            // GroupChance is roughly the share of players in group B.
            if (randomValue <= GameSettings.Instance.GroupChance)
            {
                GameData.Instance.TestGroup = GameData.TestGroupDimension.TestGroupB;
            }
            else
            {
                GameData.Instance.TestGroup = GameData.TestGroupDimension.TestGroupA;
            }
            
            // Saving keeps the group stable across sessions, so the first branch is not taken
            // again.
            GameData.Instance.Save();
        }
        
        var groupName = GameData.Instance.TestGroup.ToString();

        // Players who had already played before A/B testing was enabled keep NotDefined and get no
        // custom dimension.
        if (GameData.Instance.TestGroup != GameData.TestGroupDimension.NotDefined)
        {
            GameAnalytics.SetCustomDimension01(groupName);
        }
        
        Debug.Log("User group is " + groupName);
    }

    public static void LevelStart()
    {
        LogGameAnalyticsProgression(
            GAProgressionStatus.Start, 
            "Level-" + GameData.Instance.CurrentLevel);
    }

    public static void LevelFinish()
    {
        Debug.Log("<color=purple>[AppAnalytics::LevelFinish]</color> Level finish: " + GameData.Instance.CurrentLevel);
        
        // This overload attaches a score, and a completed level always reports 1.
        LogGameAnalyticsProgression(
            GAProgressionStatus.Complete, 
            "Level-" + GameData.Instance.CurrentLevel,
            1);
        
        LogGameAnalyticsEvent(
            "LevelComplete:Level-" + GameData.Instance.CurrentLevel, 
            1.0f);
        
        LogFacebookEvent("CompleteLevel_" + GameData.Instance.CurrentLevel);
        LogFacebookAchievement(GameData.Instance.CurrentLevel);

        // The event names are one higher than the CurrentLevel that triggers them: 24 sends the 25
        // event and 49 sends the 50 event.
        if (GameData.Instance.CurrentLevel == 24)
        {
            LogFacebookEvent("Level_25_Completed");
        }
        if (GameData.Instance.CurrentLevel == 49)
        {
            LogFacebookEvent("Level_50_Completed");
        }
    }

    private static void LogFacebookAchievement(int levelId)
    {
        if (!GameData.Instance.AnalyticsConsent)
        {
            return;
        }

        // Calls made before the FB.Init callback has run are discarded, not queued.
        if (FB.IsInitialized)
        {
            var parameters = new Dictionary<string, object>();
            parameters.Add("fb_level", levelId);
            FB.LogAppEvent(
                "fb_mobile_level_achieved",
                1,
                parameters
            );
        }
    }

    private static void LogFacebookEvent(string logEvent)
    {
        if (!GameData.Instance.AnalyticsConsent)
        {
            return;
        }

        Debug.Log("LogFacebookEvent: " + logEvent);
        
        if (FB.IsInitialized)
        {
            FB.LogAppEvent(logEvent);
        }
    }

    private static void LogGameAnalyticsProgression(GAProgressionStatus progressionStatus, string progression01)
    {
        if (!GameData.Instance.AnalyticsConsent)
        {
            return;
        }
        
        GameAnalytics.NewProgressionEvent(progressionStatus, progression01);
    }

    private static void LogGameAnalyticsProgression(GAProgressionStatus progressionStatus, string progression01, int score)
    {
        if (!GameData.Instance.AnalyticsConsent)
        {
            return;
        }
        
        GameAnalytics.NewProgressionEvent(progressionStatus, progression01, score);
    }

    private static void LogGameAnalyticsEvent(string eventName, float eventValue)
    {
        if (!GameData.Instance.AnalyticsConsent)
        {
            return;
        }
        
        GameAnalytics.NewDesignEvent(eventName, eventValue);
    }

    public static void LevelFailed()
    {
        LogGameAnalyticsProgression(
            GAProgressionStatus.Fail, 
            "Level-" + GameData.Instance.CurrentLevel);

        LogFacebookEvent("FailLevel_" + GameData.Instance.CurrentLevel);
    }
}
