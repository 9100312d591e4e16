/*
 * Pushes the player bottle to the right while it is within range of the fan, and ties wind
 * particles and a 3D "ventilator" sound to enable state. OnTriggerEnter records a Player-tagged
 * collider and its parent Rigidbody. FixedUpdate then applies acceleration scaled by distance
 * until the bottle is too far away, and at that point tracking is dropped.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class DeskFanBlow : MonoBehaviour
{
    /// <summary>
    /// Set only by OnTriggerEnter and cleared by FixedUpdate once power turns negative; bodyBottle
    /// is the Rigidbody of the same bottle.
    /// </summary>
    private Transform trackingBottle;
    private Rigidbody bodyBottle;

    [SerializeField] ParticleSystem windBlowParticles;
    [SerializeField] private float maxDistance = 2f;
    [SerializeField] private float blowPower = 10f;

    private bool started;

    private void Start()
    {
        MasterAudio.PlaySound3DAtTransformAndForget("ventilator", transform);
        started = true;
    }

    private void OnEnable()
    {
        windBlowParticles.Play();
        // Start plays the sound the first time; after OnDisable stopped it, it is played again here.
        if (started)
        {
            MasterAudio.PlaySound3DAtTransformAndForget("ventilator", transform);
        }
    }

    private void OnDisable()
    {
        // Both references are checked first, so a disable during teardown skips calls into a
        // missing MasterAudio instance or particle system.
        if (null != MasterAudio.Instance)
        {
            MasterAudio.StopAllSoundsOfTransform(transform);
        }
        if (null != windBlowParticles)
        {
            windBlowParticles.Stop();
        }
    }

    private void FixedUpdate()
    {
        if (trackingBottle != null)
        {
            // Power falls linearly with horizontal offset. With maxDistance 2, a bottle 0.5 to the
            // right gives 1 - 0.25 = 0.75, and the acceleration is 10 * 0.75 = 7.5. Beyond 2
            // units, power drops below zero.
            float power = 1 - (trackingBottle.position.x - transform.position.x) / maxDistance;

            if (power < 0)
            {
                Debug.Log("Lost tracking bottle for power " + power);
                trackingBottle = null;
            } 
            else
            {
                // ForceMode.Acceleration ignores the bottle's mass, so every bottle gets the same
                // push.
                bodyBottle.AddForce(Vector3.right * blowPower * power, ForceMode.Acceleration);
            }
        }
    }

    private void OnTriggerEnter(Collider other)
    {
       Debug.Log("Enter tro trigger: " + other.name);
        if (other.gameObject.CompareTag("Player"))
        {
            Debug.Log("Fan catched player bottle...");
            trackingBottle = other.transform;
            bodyBottle = trackingBottle.GetComponentInParent<Rigidbody>();
        }
    }
}
