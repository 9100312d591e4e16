/*
 * Fires configurable Animator triggers when a Player-tagged body starts or stops touching this
 * collider, and a separate trigger whenever the component is disabled.
 */
using UnityEngine;

public class ColliderAnimator : MonoBehaviour
{
    [SerializeField] private Animator animator;
    /// <summary>
    /// These names must match trigger parameters in the Animator controller.
    /// </summary>
    [SerializeField] private string animTrigOnCollide = "onCollide";
    [SerializeField] private string animTrigOnLeave = "onLeave";
    [SerializeField] private string animTrigOnDisable = "onDisable";

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            animator.SetTrigger(animTrigOnCollide);
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            animator.SetTrigger(animTrigOnLeave);
        }
    }

    private void OnDisable()
    {
        animator.SetTrigger(animTrigOnDisable);
    }
}
