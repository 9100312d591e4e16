/*
 * Keeps MasterAudio's global mute in step with GameData's sound setting. It subscribes to the
 * change event in Awake, unsubscribes in OnDestroy and applies the current state once in Start.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class MuteController : MonoBehaviour
{
    void Awake()
    {
        GameData.Instance.OnSoundStateChanged += UpdateMute;
    }

    void OnDestroy()
    {
        GameData.Instance.OnSoundStateChanged -= UpdateMute;
    }

    void Start()
    {
        UpdateMute();
    }

    public void UpdateMute()
    {
        if (GameData.Instance.SoundIsOn)
            MasterAudio.UnmuteEverything();
        else
            MasterAudio.MuteEverything();
    }
}
