// Stand-in for Master Audio (DarkTonic.MasterAudio). Audio is a device: this plays nothing, it keeps
// which sounds play at which transform and whether everything is muted, and logs each call.
using System.Collections.Generic;
using UnityEngine;

namespace DarkTonic.MasterAudio
{
    public class MasterAudio : MonoBehaviour
    {
        public static readonly List<(string sound, Transform transform)> PlayingSounds = new List<(string, Transform)>();

        public static MasterAudio Instance { get; private set; }
        public static bool Muted { get; private set; }

        private void Awake()
        {
            Instance = this;
        }

        public static void PlaySoundAndForget(string sType)
        {
            PlaySound3DAtTransformAndForget(sType, null);
        }

        public static void PlaySound3DAtTransformAndForget(string sType, Transform sourceTrans)
        {
            Debug.Log("MasterAudio plays " + sType + (sourceTrans == null ? "" : " at " + sourceTrans.name));
            // In this stub a sound stays in PlayingSounds until StopAllSoundsOfTransform removes
            // it, whereas in Master Audio a sound ends when its clip finishes.
            PlayingSounds.Add((sType, sourceTrans));
        }

        public static void StopAllSoundsOfTransform(Transform sourceTrans)
        {
            Debug.Log("MasterAudio stops the sounds of " + sourceTrans.name);
            PlayingSounds.RemoveAll(s => s.transform == sourceTrans);
        }

        public static void MuteEverything()
        {
            Debug.Log("MasterAudio mutes everything");
            Muted = true;
        }

        public static void UnmuteEverything()
        {
            Debug.Log("MasterAudio unmutes everything");
            Muted = false;
        }
    }
}
