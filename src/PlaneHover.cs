/*
 * Steps a flyer's Wings flight curve through single-key curves every delaypercurve seconds. The
 * key value stays at forcecurve while the key time goes through 35, 40, 45, 50, 45, 40 and 35.
 * Start finds the first Wings under the unit's root before launching the routine. With the default
 * 1 s delay, one seven-step cycle takes 7 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlaneHover : MonoBehaviour
{
	public Wings objectToActivate;

	public float forcecurve = 2f;
	public float delaypercurve = 1f;

	private void Start()
	{
		objectToActivate = transform.root.GetComponentInChildren<Wings>();
		StartCoroutine(ActivationRoutine());
	}

	private IEnumerator ActivationRoutine()
	{
		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(35f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(40f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(45f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(50f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(45f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(40f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(35f, forcecurve));

		// Each pass ends by starting a new instance of itself, so the cycle runs until the game
		// object is deactivated or destroyed.
		StartCoroutine(ActivationRoutine());
	}
}
