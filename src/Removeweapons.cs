/*
 * Makes a unit drop all its weapons. DoEffect caches the unit and its health handler, then calls
 * Ping, which restarts DoStun. DoStun damages the unit at once and, after stunTime, makes it let
 * go of all its weapons with both hands idle.
 */
using System.Collections;
using UnityEngine;

public class Removeweapons : UnitEffectBase
{
	public float stunTime = 0.5f;

	public float damage = 15f;

	private Unit unit;

	private HealthHandler health;

	public override void DoEffect()
	{
		unit = transform.root.GetComponent<Unit>();
		health = unit.data.healthHandler;
		Ping();
	}

	public override void Ping()
	{
		// Stopping first means a repeated hit restarts the wait instead of running two side by side.
		StopAllCoroutines();
		StartCoroutine(DoStun());
	}

	private IEnumerator DoStun()
	{
		health.TakeDamage(damage, transform.forward);
		yield return new WaitForSeconds(stunTime);
		var holding = unit.holdingHandler;
		holding.LetGoOfAll();
		holding.rightHandActivity = HoldingHandler.HandActivity.Idle;
		holding.leftHandActivity = HoldingHandler.HandActivity.Idle;
	}
}
