/*
 * Shows the on material while the player bottle touches the microwave, and the off material when
 * contact ends or the object is disabled.
 */
using UnityEngine;

public class RoomMicrowave : MonoBehaviour
{
    [SerializeField] private MeshRenderer microwaveMesh;
    [SerializeField] private Material microwaveOffMat;
    [SerializeField] private Material microwaveOnMat;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Assigning sharedMaterial swaps the asset reference without creating a per-renderer
            // copy.
            microwaveMesh.sharedMaterial = microwaveOnMat;
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            microwaveMesh.sharedMaterial = microwaveOffMat;
        }
    }

    private void OnDisable()
    {
        // Reset here so a microwave re-enabled after a disable during contact starts out off.
        microwaveMesh.sharedMaterial = microwaveOffMat;
    }
}
