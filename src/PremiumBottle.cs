/*
 * Plays the particles while BottleControl reports the bottle in the air and stops them otherwise.
 */
using UnityEngine;

public class PremiumBottle : MonoBehaviour
{
    [SerializeField] ParticleSystem particles;

    // Update is called once per frame
    void Update()
    {
        // The isPlaying checks make Play and Stop run only when the state changes, not every
        // frame.
        if (BottleControl.Instance.IsInAir && !particles.isPlaying)
        {
            particles.Play();
        }
        else if (!BottleControl.Instance.IsInAir && particles.isPlaying)
        {
            particles.Stop();
        }
    }
}
