/*
 * Fires configurable Animator triggers when any collider enters or leaves this trigger, with no
 * tag filter, and another trigger whenever the component is disabled.
 */
using UnityEngine;

public class TriggerAnimator : MonoBehaviour
{
    [SerializeField] private Animator animator;
    [SerializeField] private string animTrigOnCollide = "onCollide";
    [SerializeField] private string animTrigOnLeave = "onLeave";
    [SerializeField] private string animTrigOnDisable = "onDisable";

    private void OnTriggerEnter(Collider other)
    {
        animator.SetTrigger(animTrigOnCollide);
    }

    private void OnTriggerExit(Collider other)
    {
        animator.SetTrigger(animTrigOnLeave);
    }

    private void OnDisable()
    {
        animator.SetTrigger(animTrigOnDisable);
    }
}
