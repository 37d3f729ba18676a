/*
 * Drives a winged unit between a "wings down" and a "wings up" flight curve based on
 * DataHandler.distanceToTarget. Start caches the DataHandler, Wings and PlaneHover found under the
 * root, saves the original curve and centre of mass, and switches the root's Bulletspawnplane
 * components on only when the target is farther than both limits. Each physics step, a short
 * warm-up timer delays the first decision. After that, a target inside the range triggers a dive:
 * the unit gets a one-key down curve, a fixed upward-forward velocity and a raised centre of mass,
 * and the disabling flag blocks repeats for timedelay seconds. Outside the range, the up curve is
 * applied and the timer is reset.
 */
using UnityEngine;
using System.Collections;

public class TogglePlaneCurve : MonoBehaviour
{

    private DataHandler data;

    private Wings wings;

    public float Maxdistancetoground = 5f;

    public float Maxdistance = 30f;

    public float Mindistance = 5f;

    private bool disabling;

    public float timedelay = 0.1f;

    private AnimationCurve originalflightcurve;


    public float enabledTime_Max = 0.1f;

    private float enabledTime_Current;


    public float wingsdown = 5;
    public float wingsdowncurve = 2;

    public float wingsup = 30;
    public float wingsupcurve = 3;

    private PlaneHover planeHover;

    private Bulletspawnplane bulletspawnplane;

    private Vector3 originalcenterofmass;

    private void Start()
    {
        this.data = base.transform.root.GetComponentInChildren<DataHandler>();
        this.wings = base.transform.root.GetComponentInChildren<Wings>();
        this.bulletspawnplane = gameObject.transform.root.GetComponentInChildren<Bulletspawnplane>();
        this.planeHover = base.transform.root.GetComponentInChildren<PlaneHover>();
        this.originalflightcurve = this.wings.flightCurve;
        this.originalcenterofmass = data.centerOfMass;

        // With the defaults 30 and 5, a distance of 40 turns spawners on and a distance of 20
        // turns them off; the Mindistance test adds nothing once Maxdistance is larger.
        if (this.data.distanceToTarget > Maxdistance && this.data.distanceToTarget > Mindistance)
        {


            foreach (Bulletspawnplane bulletplanespawner in base.gameObject.transform.root.GetComponentsInChildren<Bulletspawnplane>())
            {
                bulletplanespawner.enabled = true;
            }
        }

        else
        {

            foreach (Bulletspawnplane bulletplanespawner in base.gameObject.transform.root.GetComponentsInChildren<Bulletspawnplane>())
            {
                bulletplanespawner.enabled = false;
            }
        }


    }
    private void FixedUpdate()
    {
        // This is a reference comparison: once either branch assigns a new curve, this class never
        // restores the original, so the timer only holds back the first switch; with 0.1 and a
        // 0.02 step that is five steps.
        if (wings.flightCurve == originalflightcurve && enabledTime_Current < enabledTime_Max)
        {
            enabledTime_Current += Time.fixedDeltaTime;
        }
        else
        {
            if (data.distanceToTarget < Maxdistance && data.distanceToTarget > Mindistance)
            {


                if (!disabling)
                {
                    disabling = true;
                    
                    // A one-key curve gives the same value at every time, so Wings reads a
                    // constant wingsdowncurve (2 by default).
                    this.wings.flightCurve = new AnimationCurve(new Keyframe(wingsdown, wingsdowncurve));
                    this.StartCoroutine(this.BeforeDelay());
                    // Overwrites velocity with (0, 40, 20) rather than adding to it.
                    data.currentVelocity = Vector3.forward * 20 + Vector3.up * 40;
                    data.centerOfMass = Vector3.up * 20;

                    // Clears disabling after timedelay, so while the target stays in range the
                    // dive re-fires at most about every 0.1 s.
                    this.StartCoroutine(this.DisableAfterDelay());
                }
                
            }
            else if (!disabling)
            {
                this.wings.flightCurve = new AnimationCurve(new Keyframe(wingsup, wingsupcurve));
                // Resetting the timer has no effect while the curve differs from the saved
                // original.
                enabledTime_Current = 0;
            }
        }
    }

    private IEnumerator BeforeDelay()
    {
        yield return new WaitForSeconds(timedelay);
    }

    private IEnumerator DisableAfterDelay()
    {
        yield return new WaitForSeconds(timedelay);

        disabling = false;
    }
}
