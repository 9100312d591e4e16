/*
 * Shows exactly one of two camera objects depending on VIP mode. Start applies the current state
 * from GameManager, and later changes arrive through GameData's OnVipModeChanged event.
 */
using UnityEngine;

public class CameraVipMode : MonoBehaviour
{
    [SerializeField] private GameObject standardCamera;
    [SerializeField] private GameObject vipCamera;

    void Awake()
    {
        GameData.Instance.OnVipModeChanged += OnVipModeChanged;
    }

    void OnDestroy()
    {
        // Unsubscribing stops the long-lived GameData event from calling this destroyed component.
        GameData.Instance.OnVipModeChanged -= OnVipModeChanged;
    }

    private void OnVipModeChanged(bool enabled)
    {
        UpdateCameraSettings(enabled);
    }

    void Start()
    {
        UpdateCameraSettings(GameManager.Instance.VipModeEnabled);
    }

    void UpdateCameraSettings(bool vipModeEnabled)
    {
        standardCamera.SetActive(!vipModeEnabled);
        vipCamera.SetActive(vipModeEnabled);
    }
}
