/*
 * Drops a flyer near its target and lifts it again when the target is far. Each physics step, once
 * the original flight curve has been kept for enabledTime_Max seconds, it checks the unit's
 * distance to target. Inside distance it swaps in the low curve, slows the wing animators to a
 * tenth of normal speed, and blocks further swaps for timedelay seconds. Outside distance it swaps
 * in the high curve at normal animator speed. Start must find Wings and DataHandler under the
 * root.
 */
using UnityEngine;
using System.Collections;
using Landfall.TABS;

public class ToggleWingsCurve : MonoBehaviour
{
    public float distance = 30f;

    public float timedelay = 1f;

    public float enabledTime_Max = 1f;

    private DataHandler data;

    private Wings wings;

    private bool disabling = false;

    public float wingsdown = 1f;

    public float wingsdowncurve = 1f;

    public float wingsup = 30f;

    public float wingsupcurve = 3f;

    private AnimationCurve originalflightcurve;

    private float enabledTime_Current = 0f;

	private void Start()
	{
        data = transform.root.GetComponentInChildren<DataHandler>();
        wings = transform.root.GetComponentInChildren<Wings>();
        originalflightcurve = wings.flightCurve;
    }

	private void FixedUpdate()
    {
        // The comparison is by reference, and every swap builds a new curve, so this warm-up only
        // applies before the first swap.
        if (wings.flightCurve == originalflightcurve && enabledTime_Current < enabledTime_Max)
        {
            enabledTime_Current += Time.fixedDeltaTime;
            return;
        }
        if (data.distanceToTarget < distance)
        {
            if (!disabling)
            {
                disabling = true;
                wings.flightCurve = new AnimationCurve(new Keyframe(wingsdown, wingsdowncurve));
                Animator[] anim = wings.gameObject.GetComponentsInChildren<Animator>();
                foreach(Animator a in anim)
                {
                    a.speed = 0.1f;
                }
                StartCoroutine(DisableAfterDelay());
            }
        }
        else
        {
            // Skipped while the delay runs, so the low curve holds for at least timedelay seconds
            // even if the target moves away.
            if (!disabling)
            {
                wings.flightCurve = new AnimationCurve(new Keyframe(wingsup, wingsupcurve));
                Animator[] anim = wings.gameObject.GetComponentsInChildren<Animator>();
                foreach (Animator a in anim)
                {
                    a.speed = 1f;
                }
                enabledTime_Current = 0f;
            }
        }
    }

    private IEnumerator DisableAfterDelay()
    {
        yield return new WaitForSeconds(timedelay);
        disabling = false;
    }
}
