/*
 * Lets a unit float for a while. DoEffect caches the unit's rigidbodies and health handler, then
 * calls Ping, which restarts DoStun. DoStun damages the unit at once, turns off its gravity handler
 * and its rigidbodies' gravity for stunTime seconds, then turns both back on.
 */
using System.Collections;
using UnityEngine;

public class Lightasafeather : UnitEffectBase
{
	public float stunTime = 0.5f;

	public float damage = 15f;

	private Rigidbody[] rigs;

	private HealthHandler health;

	public override void DoEffect()
	{
		rigs = transform.root.GetComponentsInChildren<Rigidbody>();
		health = transform.root.GetComponent<Unit>().data.healthHandler;
		Ping();
	}

	public override void Ping()
	{
		// Stopping first means a repeated hit starts the float over.
		StopAllCoroutines();
		StartCoroutine(DoStun());
	}

	private IEnumerator DoStun()
	{
		health.TakeDamage(damage, transform.forward);
		health.GetComponent<GravityHandler>().enabled = false;
		for (int i = 0; i < rigs.Length; i++)
		{
			rigs[i].useGravity = false;
		}
		yield return new WaitForSeconds(stunTime);
		for (int i = 0; i < rigs.Length; i++)
		{
			rigs[i].useGravity = true;
		}
		health.GetComponent<GravityHandler>().enabled = true;
	}
}
