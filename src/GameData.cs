using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The player's saved data, loaded on first use from GameData.json in the persistent data path.
/// </summary>
[Serializable]
public class GameData
{
    public enum TestGroupDimension
    {
        NotDefined,
        TestGroupA,
        TestGroupB
    }

    private const string fileName = "GameData.json";

    private static GameData instance;
    public static GameData Instance => instance ?? (instance = Load());

    public int GamesPlayed;
    public int CurrentLevel;
    public bool AnalyticsConsent;
    public TestGroupDimension TestGroup;
    public List<EBottleType> UnlockedBottles = new List<EBottleType>();
    [SerializeField] private bool soundIsOn = true;

    /// <summary>
    /// The VIP subscription is not saved here; nothing in the game sets it.
    /// </summary>
    private bool isVip;

    public event Action OnSoundStateChanged;
    public event Action<bool> OnVipModeChanged;

    public bool SoundIsOn
    {
        get => soundIsOn;
        set
        {
            soundIsOn = value;
            OnSoundStateChanged?.Invoke();
        }
    }

    public bool IsVip
    {
        get => isVip;
        set
        {
            isVip = value;
            OnVipModeChanged?.Invoke(value);
        }
    }

    public bool IsBottleUnlocked(EBottleType type)
    {
        return UnlockedBottles.Contains(type);
    }

    public static GameData Load()
    {
        var path = Path.Combine(Application.persistentDataPath, fileName);
        return File.Exists(path) ? JsonUtility.FromJson<GameData>(File.ReadAllText(path)) : new GameData();
    }

    public void Save()
    {
        Directory.CreateDirectory(Application.persistentDataPath);
        File.WriteAllText(Path.Combine(Application.persistentDataPath, fileName), JsonUtility.ToJson(this));
    }
}
