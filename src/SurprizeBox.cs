using UnityEngine;

public class SurprizeBox : MonoBehaviour
{
    /// <summary>
    /// BoxCover is assigned but not read by this class.
    /// </summary>
    [SerializeField] private Transform BoxCover;
    // Start is called before the first frame update
    void Start()
    {
        
    }
}
