/*
 * Applies a lightning stun to the unit this effect sits on. Each trigger replays its particles at
 * the unit's main body, knocks the body forward and up, and deals damage. After a delay it spins
 * every rigidbody randomly with gravity off, then restores gravity. DoEffect must run first, since
 * it rolls the random multipliers and caches the parts that Ping, the coroutine and Update use.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ZeusStun : UnitEffectBase
{
	public float stunTime = 0.5f;

	public float stunDelay;

	public float damage = 100f;

	public float force;

	public float forceUp;

	public float scalingForce;

	public UnitColorInstance color;

	public Gradient gradient;

	public AnimationCurve colorCurve;

	private float currentColorValue;

	/// <summary>
	/// Starts at 1, past the 0.35 cutoff in Update, so no tint is applied until Ping resets it to
	/// 0.
	/// </summary>
	private float currentTime = 1f;

	private float speed = 1f;

	private Rigidbody[] rigs;

	private Rigidbody mainRig;

	private HealthHandler health;

	private UnitColorHandler colorHandler;

	private ParticleSystem[] part;

	public override void DoEffect()
	{
		// Each call to DoEffect scales these values again; on the first roll a force of 10 becomes
		// anywhere from 5 to 30.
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
		// Stopping any running stun first makes a repeat Ping restart the sequence instead of
		// stacking two spins.
		StopAllCoroutines();
		StartCoroutine(DoStun());
		currentTime = 0f;
	}

	private IEnumerator DoStun()
	{
		mainRig.AddForceAtPosition(base.transform.forward * force + Vector3.up * forceUp, mainRig.position + Random.insideUnitSphere * 0.3f, ForceMode.VelocityChange);
		mainRig.AddForceAtPosition(base.transform.forward * scalingForce, mainRig.position + Random.insideUnitSphere * 0.3f, ForceMode.Impulse);
		health.TakeDamage(damage, base.transform.forward);
		yield return new WaitForSeconds(stunDelay);
		health.GetComponent<GravityHandler>().enabled = false;
		health.GetComponent<DataHandler>().fallTime = 0.5f;
		float endTime = 0f;
		// Counted in fixed steps: with a 0.02 s step and a stunTime of 0.5, the loop runs 25
		// times.
		while (endTime < stunTime)
		{
			endTime += Time.fixedDeltaTime;
			yield return new WaitForFixedUpdate();
			for (int i = 0; i < rigs.Length; i++)
			{
				rigs[i].angularVelocity = new Vector3(Random.Range(-80f, 80f), Random.Range(-80f, 80f), Random.Range(-80f, 80f));
				rigs[i].useGravity = false;
			}
		}
		float endTime2 = 0f;
		while (endTime2 < 1f)
		{
			endTime2 += Time.fixedDeltaTime;
			yield return new WaitForFixedUpdate();
			for (int j = 0; j < rigs.Length; j++)
			{
				rigs[j].angularVelocity = new Vector3(Random.Range(-170f, 170f), Random.Range(-170f, 170f), Random.Range(-170f, 170f));
			}
		}
		for (int k = 0; k < rigs.Length; k++)
		{
			rigs[k].useGravity = true;
		}
		health.GetComponent<GravityHandler>().enabled = true;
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
}
