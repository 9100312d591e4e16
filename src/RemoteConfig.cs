/*
 * Registers a default ad delay with Firebase Remote Config, logs every key, then fetches and
 * activates remote values. Awake sets the static Instance. AdDelay reads the active int_ad_delay
 * value on each access and otherwise falls back to the default 25 registered in Start.
 */
using System.Collections.Generic;
using UnityEngine;
using Firebase.RemoteConfig;
using System;
using System.Threading.Tasks;

public class RemoteConfig : MonoBehaviour
{
    public static RemoteConfig Instance { get; private set; }
    private const string AD_DELAY_KEY = "int_ad_delay";

    private Dictionary<string, object> defaults = new Dictionary<string, object>();

    /// <summary>
    /// The cast narrows LongValue to int.
    /// </summary>
    public int AdDelay => (int)FirebaseRemoteConfig.GetValue(AD_DELAY_KEY).LongValue;

    void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        defaults.Add(AD_DELAY_KEY, 25);

        FirebaseRemoteConfig.SetDefaults(defaults);

        foreach (string key in FirebaseRemoteConfig.Keys)
        {
            Debug.Log(string.Format("Key: {0}, Value: {1}", key, FirebaseRemoteConfig.GetValue(key).StringValue));
        }

        // Values cached for less than two hours can be reused instead of fetched again. OnFetched
        // runs as a continuation once the task ends.
        FirebaseRemoteConfig.FetchAsync(TimeSpan.FromHours(2)).ContinueWith(OnFetched);
    }

    private void OnFetched(Task task)
    {
        Debug.Log("Firebase OnFetched: " + task.IsCompleted);
        if (task.IsCompleted)
        {
            FirebaseRemoteConfig.ActivateFetched();
            foreach (string key in FirebaseRemoteConfig.Keys)
            {
                Debug.Log(string.Format("Key: {0}, Value: {1}", key, FirebaseRemoteConfig.GetValue(key).StringValue));
            }
        }
    }
}
