/*
 * Repeatedly spawns the water prefab at this object's position and rotation, first 0.1 s after
 * Start, then every 0.2 s.
 */
using UnityEngine;

public class SpawnWaterExplosion : MonoBehaviour
{
	public GameObject water;

	public TeamHolder teamHolder;

	public void Spawn()
	{
		Object.Instantiate(water, base.transform.position, base.transform.rotation);
	}

	private void Start()
	{
		teamHolder = GetComponentInParent<TeamHolder>();
		InvokeRepeating("Spawn", 0.1f, 0.2f);
	}
}
