/*
 * While the player bottle touches the machine, it shakes sideways, shows the on material and
 * carries the bottle as a child. On exit the shake stops, the off material returns and the bottle
 * is unparented.
 */
using DG.Tweening;
using UnityEngine;

public class WashingMachine : MonoBehaviour
{
    [SerializeField] private Transform thisTransform;
    [SerializeField] private Renderer thisRenderer;
    [SerializeField] private Material wachingOn;
    [SerializeField] private Material wachingOff;

    private Tween shakeTween;

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Shakes for 0.1 s with strength 0.1, vibrato 10 and randomness 90, fading out and
            // looping forever. The setter keeps only X, so the machine moves along X alone.
            shakeTween = DOTween.Shake(() => transform.position, a => 
            {
                                
                var pos = transform.position;
                pos.x = a.x;
                transform.position = pos;
            }, 0.1f, Vector3.one * 0.1f, 10, 90, true).SetLoops(-1);

            thisRenderer.sharedMaterial = wachingOn;

            // As a child of thisTransform, the bottle follows that transform's movement.
            BottleControl.Instance.transform.parent = thisTransform;
        }
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (shakeTween != null)
            {
                shakeTween.Kill();
            }
          
            thisRenderer.sharedMaterial = wachingOff;
            BottleControl.Instance.transform.parent = null;
        }
    }
}
