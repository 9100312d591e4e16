using DarkTonic.MasterAudio;
using UnityEngine;

public class GameManager : MonoBehaviour
{
    public static GameManager Instance { get; private set; }

    /// <summary>
    /// VIP mode needs the VIP feature on in GameSettings and the player's VIP subscription.
    /// </summary>
    public bool VipModeEnabled => GameSettings.Instance.VipModeEnabled && GameData.Instance.IsVip;

    void Awake()
    {
        Instance = this;
    }

    public void PlayLoudspeaker()
    {
        MasterAudio.PlaySoundAndForget("loudspeaker");
    }
}
