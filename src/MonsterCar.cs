/*
 * Drives a car toward a destination when the player bottle lands on it, and carries the bottle
 * along by making it a child of the car. The first contact turns on the light, tweens the X
 * position and spins the wheels. The moving flag blocks a restart until OnDisable kills the tweens
 * and clears it. Leaving contact unparents the bottle and turns the light off, while the tweens
 * keep running.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using DarkTonic.MasterAudio;

public class MonsterCar : MonoBehaviour
{
    [SerializeField] private Transform thisTransform;
    [SerializeField] private Transform[] wheels;
    [SerializeField] private Light carLight;
    [SerializeField] private GameObject lightHalo;
    [SerializeField] private Transform destination;
    [SerializeField] private float duration;

    /// <summary>
    /// Set by AnimateMove and cleared only in OnDisable.
    /// </summary>
    private bool moving;
    private float startTime;
    private Vector3 startPosition;
    private Vector3 currentPosition;

    private Tween moveTween;
    private List<Tween> rotateTweens = new List<Tween>();

    private void Awake()
    {
        startPosition = thisTransform.position;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            if (!moving)
            {
                carLight.enabled = true;
                lightHalo.SetActive(true);
                AnimateMove();
                AnimateWheels();
            }
            // Runs on every player contact, not just the first, so the bottle re-attaches each
            // time it lands on the car.
            BottleControl.Instance.transform.parent = thisTransform;
        }
    }

    private void AnimateMove()
    {
        startTime = Time.time;
        moving = true;
        currentPosition = thisTransform.position;

        // Only X is tweened, toward destination.x over duration with InOutSine; Y and Z are read
        // back unchanged each frame.
        moveTween = DOTween.To(() => thisTransform.position.x, a =>
        {
            var pos = thisTransform.position;
            pos.x = a;
            thisTransform.position = pos;
        }, destination.position.x, duration).SetEase(Ease.InOutSine)
          .OnComplete(() =>
          {
          }); 
    }

    private void AnimateWheels()
    {
        foreach(var wheel in wheels)
        {
            // Each wheel turns from its current Z angle toward 360 * duration degrees. With
            // duration 2 the target is 720 degrees, about one turn per second on average.
            var tween = DOTween.To(() => wheel.eulerAngles.z, a => 
            {
                var angles = wheel.eulerAngles;
                angles.z = a;
                wheel.eulerAngles = angles;
            }, 360.0f * duration, duration).SetEase(Ease.InOutSine);
            
            // Kept so OnDisable can kill every wheel tween.
            rotateTweens.Add(tween);
        }
    }

    private void OnDisable()
    {
        carLight.enabled = false;
        lightHalo.SetActive(false);
        if (moveTween != null)
        {
            moveTween.Kill();
        }

        foreach (var tween in rotateTweens)
        {
            tween.Kill();
        }
        // Cleared so the list holds only tweens started after the next contact.
        rotateTweens.Clear();

        moving = false;
    }

    private void OnCollisionExit(Collision collision)
    {
        if (collision.gameObject.CompareTag("Player"))
        {
            // Setting parent to null moves the bottle to the scene root, whatever its parent was
            // before contact.
            BottleControl.Instance.transform.parent = null;
            carLight.enabled = false;
            lightHalo.SetActive(false);
        }
    }
}
