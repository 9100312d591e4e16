/*
 * On any collision, with no tag check, starts the particle emitter and stops it timeToTurnOn
 * milliseconds later through a UniRx timer.
 */
using System;
using UniRx;
using UnityEngine;

public class CandyMachine : MonoBehaviour
{
	[SerializeField]
	private ParticleSystem emitter;

	[SerializeField]
	private int timeToTurnOn = 5000;

	private void OnCollisionEnter(Collision collision)
	{
		Debug.Log("Candy collider....");
		emitter.Play();
		Observable.Timer(TimeSpan.FromMilliseconds(this.timeToTurnOn))
			.Subscribe(a =>
			{
				// The timer can fire after the emitter is destroyed; Unity's null comparison then
				// skips Stop.
				if (null != emitter)
					emitter.Stop();
			});
	}
}
