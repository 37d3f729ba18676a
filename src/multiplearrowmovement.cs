/*
 * Homing projectile that locks once, at Start, onto whichever unit of any team is closest to its
 * TeamHolder's target within 10 units, or onto that target when no unit is, then steers toward
 * it. It turns gradually and moves along its forward axis at a speed scaled by its angle to the
 * target. On hitting something not on its own team, it spawns objectToSpawn once and destroys
 * itself.
 */
using System.Collections.Generic;
using UnityEngine;
using Landfall.TABS;

[RequireComponent(typeof(Rigidbody))]
public class multiplearrowmovement : MonoBehaviour
{
	private TeamHolder teamHolder
	{
		get
		{
			return base.GetComponent<TeamHolder>();
		}
	}

	private Transform target
	{
		get
		{
			if (!teamHolder)
			{
				return null;
			}
			if (!teamHolder.target)
			{
				return null;
			}
			return teamHolder.target.transform;
		}
	}
	private void Start()
	{
		base.GetComponent<Rigidbody>().isKinematic = true;
		base.GetComponent<Collider>().isTrigger = true;
		float radius = 10f;
		// The search uses the target's position at launch only, so later moves of the target do
		// not change thisTarget.
		List<Unit> unitsInRange = GetUnitsInRange(this.teamHolder.target.position, radius, 0);
		Unit closestUnitInList = GetClosestUnitInList(this.teamHolder.target.position, unitsInRange);
		this.thisTarget = closestUnitInList ? closestUnitInList.transform : this.target;
	}
	private void Update()
	{
		this.counter += Time.deltaTime;
		// If thisTarget is lost, targetPos keeps the last position seen and the projectile flies
		// on to that point.
		if (this.thisTarget)
		{
			this.targetPos = this.thisTarget.position;
		}
		float speedFactor = Mathf.Clamp(1f - Vector3.Angle(base.transform.forward, this.targetPos - base.transform.position) / 180f, 0.3f, 1f);
		Quaternion lookRotation = Quaternion.LookRotation(this.targetPos - base.transform.position);
		// The lerp factor is rotSpeed times the frame time, about 0.07 at 4.5 and 60 frames per
		// second. The heading therefore closes a fixed fraction of the remaining gap each frame.
		base.transform.rotation = Quaternion.Lerp(base.transform.rotation, lookRotation, this.rotSpeed * Time.deltaTime);
		base.transform.position += base.transform.forward * this.speed * speedFactor * this.forceCurve.Evaluate(this.counter) * Time.deltaTime;
	}
	private void OnTriggerEnter(Collider col)
	{
		Unit hitUnit = col.transform.root.GetComponent<Unit>();
		TeamHolder hitTeamHolder = col.GetComponent<TeamHolder>();
		if ((this.teamHolder && ((hitUnit && hitUnit.data.team == this.teamHolder.team) || (hitTeamHolder && hitTeamHolder.team == this.teamHolder.team))) || this.done)
		{
			return;
		}
		this.done = true;
		if (this.objectToSpawn)
		{
			UnityEngine.Object.Instantiate<GameObject>(this.objectToSpawn, base.transform.position, base.transform.rotation);
		}
		UnityEngine.Object.Destroy(base.gameObject);
	}
	private List<Unit> GetUnitsInRange(Vector3 pos, float radius, int MaxCount = 0)
	{
		List<Unit> list = new List<Unit>();
		// Each collider on a unit's rigidbody adds that unit again, so the list can hold
		// duplicates. Insert(0) stores them in reverse of the overlap order.
		foreach (Collider collider in Physics.OverlapSphere(pos, radius, 16384))
		{
			Rigidbody attachedRigidbody = collider.attachedRigidbody;
			if (attachedRigidbody)
			{
				Unit unit = attachedRigidbody.transform.root.GetComponent<Unit>();
				if (unit != null)
				{
					list.Insert(0, unit);
				}
			}
		}
		return list;
	}
	private Unit GetClosestUnitInList(Vector3 pos, List<Unit> unitList)
	{
		// Returns null for an empty list; on a tie, the strict comparison keeps the earlier list
		// entry.
		float closestDistance = 100000f;
		Unit result = null;
		for (int i = 0; i < unitList.Count; i++)
		{
			float distance = Vector3.Distance(unitList[i].transform.position, pos);
			if (distance < closestDistance)
			{
				closestDistance = distance;
				result = unitList[i];
			}
		}
		return result;
	}

	public float speed = 10f;

	public float rotSpeed = 4.5f;

	public AnimationCurve forceCurve = AnimationCurve.EaseInOut(0f, 0.25f, 0.75f, 2.5f);

	private Vector3 targetPos;

	private float counter;

	private bool done;

	public GameObject objectToSpawn;

	private Transform thisTarget;
}
