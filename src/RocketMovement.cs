/*
 * Steers a kinematic trigger projectile toward the target held by its TeamHolder, turning
 * gradually and moving by transform each frame. When it overlaps anything not on its own team, it
 * spawns objectToSpawn at its own pose once and destroys itself.
 */
using UnityEngine;
using Landfall.TABS;

[RequireComponent(typeof(Rigidbody))]
public class RocketMovement : MonoBehaviour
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
	}

	private void Update()
	{
		this.counter += Time.deltaTime;
		if (target)
		{
			this.targetPos = target.position;
		}
		// Speed scales with how well the nose points at the target: 1 - angle/180, clamped to
		// 0.3..1. At 90 degrees off it moves at half speed, and even facing away it keeps 30%.
		float speedFactor = Mathf.Clamp(1f - Vector3.Angle(transform.forward, this.targetPos - transform.position) / 180f, 0.3f, 1f);
		Quaternion lookRotation = Quaternion.LookRotation(this.targetPos - transform.position);
		transform.rotation = Quaternion.Lerp(transform.rotation, lookRotation, this.rotSpeed * Time.deltaTime);
		transform.position += transform.forward * this.speed * speedFactor * this.forceCurve.Evaluate(this.counter) * Time.deltaTime;
	}

	private void OnTriggerEnter(Collider col)
	{
		Unit hitUnit = col.transform.root.GetComponent<Unit>();
		TeamHolder hitTeamHolder = col.GetComponent<TeamHolder>();
		if ((teamHolder && ((hitUnit && hitUnit.data.team == teamHolder.team) || (hitTeamHolder && hitTeamHolder.team == teamHolder.team))) || done)
		{
			return;
		}
		// Destroy is deferred to the end of the frame, so this flag stops a second overlap in the
		// same frame from spawning twice.
		done = true;
		if (objectToSpawn)
		{
			Instantiate(objectToSpawn, base.transform.position, base.transform.rotation);
		}
		Destroy(base.gameObject);
	}

	public float speed = 10f;

	public float rotSpeed = 4.5f;

	public AnimationCurve forceCurve = AnimationCurve.EaseInOut(0f, 0.25f, 0.75f, 2.5f);

	private Vector3 targetPos;

	private float counter;

	private bool done;

	public GameObject objectToSpawn;
}
