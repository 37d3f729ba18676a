/*
 * Lifts the unit this effect sits on, using the same setup, trigger and tinting as ZeusStun.
 * DoEffect rolls random multipliers and caches the unit's parts, Ping replays the particles and
 * restarts the coroutine, and Update tints while the timer is under 0.35. The coroutine waits
 * stunDelay and holds every rigidbody's velocity for stunTime plus one more second. It then
 * re-enables gravity on the bodies and the gravity handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WaterPull : UnitEffectBase
{
	public float stunTime = 0.5f;

	public float stunDelay;

	public float damage = 15f;

	public float force;

	public float forceUp;

	public float scalingForce;

	public UnitColorInstance color;

	public Gradient gradient;

	public AnimationCurve colorCurve;

	private float currentColorValue;

	private float currentTime = 1f;

	private float speed = 1f;

	private Rigidbody[] rigs;

	private Rigidbody mainRig;

	private HealthHandler health;

	private UnitColorHandler colorHandler;

	private ParticleSystem[] part;

	public override void DoEffect()
	{
		speed *= Random.Range(0.85f, 1.5f);
		stunTime *= Random.Range(0.85f, 1.5f);
		stunDelay *= Random.Range(0.85f, 1.5f);
		force *= Random.Range(0.5f, 3f);
		forceUp *= Random.Range(0.5f, 3f);
		scalingForce *= Random.Range(0.5f, 3f);
		colorHandler = base.transform.root.GetComponentInChildren<UnitColorHandler>();
		part = GetComponentsInChildren<ParticleSystem>();
		rigs = base.transform.root.GetComponentsInChildren<Rigidbody>();
		mainRig = base.transform.root.GetComponent<Landfall.TABS.Unit>().data.mainRig;
		health = base.transform.root.GetComponent<Landfall.TABS.Unit>().data.healthHandler;
		Ping();
	}

	public override void Ping()
	{
		for (int i = 0; i < part.Length; i++)
		{
			part[i].transform.position = mainRig.transform.position;
			part[i].Play();
		}
		// Stopping the running pull first means a repeat Ping starts over from the delay.
		StopAllCoroutines();
		StartCoroutine(DoStun());
		currentTime = 0f;
	}

	private void Start()
	{
	}

	private void Update()
	{
		currentTime += Time.deltaTime * speed;
		currentColorValue = Mathf.Lerp(currentColorValue, colorCurve.Evaluate(currentTime), Time.deltaTime * 5f);
		if (colorHandler && currentTime < 0.35f)
		{
			color.color = gradient.Evaluate(currentTime);
			colorHandler.SetColor(color, colorCurve.Evaluate(currentTime));
		}
	}

	private IEnumerator DoStun()
	{
		yield return new WaitForSeconds(stunDelay);
		float endTime = 0f;
		while (endTime < stunTime)
		{
			// The timer advances by the fixed step before each wait, so a stunTime of 0.5 at a
			// 0.02 s step gives 25 physics steps.
			endTime += Time.fixedDeltaTime;
			yield return new WaitForFixedUpdate();
			for (int i = 0; i < rigs.Length; i++)
			{
				// Each body leaves the step moving straight up at 2 units per second, replacing
				// the velocity physics gave it.
				rigs[i].velocity = Vector3.forward * 2f;
				rigs[i].velocity = Vector3.up * 2f;
			}
		}
		float endTime2 = 0f;
		while (endTime2 < 1f)
		{
			endTime2 += Time.fixedDeltaTime;
			yield return new WaitForFixedUpdate();
			for (int j = 0; j < rigs.Length; j++)
			{
				rigs[j].velocity = Vector3.forward * 2f;
				rigs[j].velocity = Vector3.up * 2f;
			}
		}
		for (int k = 0; k < rigs.Length; k++)
		{
			rigs[k].useGravity = true;
		}
		health.GetComponent<GravityHandler>().enabled = true;
	}
}
