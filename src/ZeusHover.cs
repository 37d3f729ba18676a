/*
 * Replaces the flyer's Wings flight curve with a new single-key curve every delaypercurve seconds.
 * The key value stays at forcecurve while the key time steps through 20, 30, 40, 50, 50, 40, 30
 * and 20. Start finds the first Wings under the unit's root and launches the routine, which
 * restarts itself at the end. With the default 5 s delay, one cycle takes 40 s.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZeusHover : MonoBehaviour
{
	public Wings objectToActivate;

	public float forcecurve = 3.0f;
	public float delaypercurve = 5.0f;

	private void Start()
	{
		objectToActivate = transform.root.GetComponentInChildren<Wings>();
		StartCoroutine(ActivationRoutine());
	}

	private IEnumerator ActivationRoutine()
	{
		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(20f, forcecurve));	

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(30f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(40f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(50f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(50f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(40f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(30f, forcecurve));

		yield return new WaitForSeconds(delaypercurve);
		objectToActivate.flightCurve = new AnimationCurve(new Keyframe(20f, forcecurve));

		StartCoroutine(ActivationRoutine());
	}
}
