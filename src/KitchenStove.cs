/*
 * Activates the stove when the player bottle hits it: the door swings open, a burner material
 * fades to the active colour and smoke appears. Separately, entering or leaving its trigger shows
 * or hides steam on BottleControl.Instance.
 */
using DG.Tweening;
using UnityEngine;

public class KitchenStove : MonoBehaviour
{
    [SerializeField] private Transform door;
    [SerializeField] private GameObject smoke;
    [SerializeField] private Renderer stoveBurner;
    [SerializeField] private Color activeBurner;
    [SerializeField] private float duration;
    
    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            AnimateDoor();
            AnimateBurner();
            smoke.SetActive(true);
        }
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            BottleControl.Instance.ShowSteam();
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            BottleControl.Instance.HideSteam();
        }
    }

    private void AnimateDoor()
    {
        // Tweens the door's X Euler angle from its current value to 90 degrees over duration. The
        // struct is copied, edited and written back because eulerAngles is a property.
        DOTween.To(() => door.eulerAngles.x, a =>
        {
            var angles = door.eulerAngles;
            angles.x = a;
            door.eulerAngles = angles;
        }, 90.0f, duration).SetEase(Ease.InOutSine);
    }

    private void AnimateBurner()
    {
        // Renderer.materials returns per-renderer instances, so only this stove's second material
        // changes colour, over a fixed 1.5 seconds. The renderer needs at least two materials.
        stoveBurner.materials[1].DOColor(activeBurner, 1.5f);
    }
}
