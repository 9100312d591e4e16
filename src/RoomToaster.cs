/*
 * Launches two toasts upward once the player bottle enters the trigger. TriggerToasts makes them
 * dynamic, applies an upward impulse and a slight spin, and moves them to the Default layer once
 * both are falling. OnDisable restores the kinematic state and the IgnoreCollision layer so the
 * toaster can fire again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class RoomToaster : MonoBehaviour
{
    [SerializeField] private Rigidbody firstToast;
    [SerializeField] private Rigidbody secondToast;

    private void OnTriggerEnter(Collider other)
    {
        // The toasts stay kinematic until launched, and OnDisable makes them so again.
        if (other.CompareTag("Player") && firstToast.isKinematic)
        {
            StartCoroutine(TriggerToasts());
        }
    }

    private IEnumerator TriggerToasts()
    {
        firstToast.isKinematic = false;
        secondToast.isKinematic = false;

        // An impulse of 5 on Y changes each toast's upward speed by 5 divided by its mass.
        firstToast.AddForce(new Vector3(0, 5, 0), ForceMode.Impulse);
        secondToast.AddForce(new Vector3(0, 5, 0), ForceMode.Impulse);

        firstToast.AddTorque(new Vector3(-0.01f, 0, 0), ForceMode.Impulse);
        secondToast.AddTorque(new Vector3(-0.01f, 0, 0), ForceMode.Impulse);

        // Resumes only once both toasts are descending; until then the layers stay unchanged.
        yield return new WaitUntil(() => firstToast.velocity.y < 0 && secondToast.velocity.y < 0);

        // Layers change only after the peak, so during the rise the toasts keep the collision
        // behaviour of the IgnoreCollision layer.
        firstToast.gameObject.layer = LayerMask.NameToLayer("Default");
        secondToast.gameObject.layer = LayerMask.NameToLayer("Default");
    }

    private void OnDisable()
    {
        firstToast.isKinematic = true;
        secondToast.isKinematic = true;
        firstToast.gameObject.layer = LayerMask.NameToLayer("IgnoreCollision");
        secondToast.gameObject.layer = LayerMask.NameToLayer("IgnoreCollision");
    }
}
