/*
 * Runs a particle effect only while the player bottle is in contact.
 */
using UnityEngine;

public class WaterCooler : MonoBehaviour
{
    [SerializeField] ParticleSystem particles;

    private void OnEnable()
    {
        // Stopping here makes each activation start idle, whatever the particle system's own play
        // settings.
        particles.Stop();
    }

    private void OnCollisionEnter(Collision collision)
    {
        if(collision.gameObject.CompareTag("Player"))
        {
            particles.Play();
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            particles.Stop();
        }
    }
}
