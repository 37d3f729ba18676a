/*
 * Switches the root's Bulletspawnplane components on while the target is closer than Maxdistance
 * and off otherwise. After a warm-up timer reaches enabledTime_Max, an in-range target enables
 * every spawner and sets disabling. A coroutine clears that flag after timedelay, so enabling
 * repeats at most once per delay. An out-of-range target disables all spawners and resets the
 * timer, so the next check waits another enabledTime_Max.
 */
using UnityEngine;
using System.Collections;

public class Togglefire : MonoBehaviour
{

    private DataHandler data;

    private Bulletspawnplane bulletspawnplane;

    public float Maxdistancetoground = 5f;

    public float Maxdistance = 10f;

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


    private void Start()
    {
        this.data = base.transform.root.GetComponentInChildren<DataHandler>();
        this.bulletspawnplane = base.transform.root.GetComponentInChildren<Bulletspawnplane>();
        this.planeHover = base.transform.root.GetComponentInChildren<PlaneHover>();
    }
    private void FixedUpdate()
    {
        // With the defaults 0.1 and a 0.02 fixed step, five steps pass before the distance is read
        // again after a reset.
        if (enabledTime_Current < enabledTime_Max)
        {
            enabledTime_Current += Time.fixedDeltaTime;
        }
        else
        {
            // Mindistance is not read, so any distance below 10, including 0, enables firing.
            if (data.distanceToTarget < Maxdistance)
            {


                if (!disabling)
                {
                    disabling = true;
                    // Spawners are looked up on every switch, so ones added under the root after
                    // Start are included.
                    foreach (Bulletspawnplane bulletplanespawner in base.gameObject.transform.root.GetComponentsInChildren<Bulletspawnplane>())
                    {
                        bulletplanespawner.enabled = true;
                    }

                    this.StartCoroutine(this.DisableAfterDelay());
                }

            }
            else if (!disabling)
            {

                foreach (Bulletspawnplane bulletplanespawner in base.gameObject.transform.root.GetComponentsInChildren<Bulletspawnplane>())
                {
                    bulletplanespawner.enabled = false;
                }

                // Only the out-of-range path resets the timer; staying in range keeps re-enabling
                // without waiting.
                enabledTime_Current = 0;
            }
        }
    }


    private IEnumerator DisableAfterDelay()
    {
        yield return new WaitForSeconds(timedelay);

        disabling = false;
    }
}
