using UnityEngine;

public class BottleControl : MonoBehaviour
{
    [SerializeField] private GameObject steam;

    public static BottleControl Instance { get; private set; }

    public bool IsInAir { get; private set; }

    void Awake()
    {
        Instance = this;
    }

    private void OnCollisionEnter(Collision collision)
    {
        IsInAir = false;
    }

    private void OnCollisionExit(Collision collision)
    {
        IsInAir = true;
    }

    public void ShowSteam()
    {
        steam.SetActive(true);
    }

    public void HideSteam()
    {
        steam.SetActive(false);
    }
}
