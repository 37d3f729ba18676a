/*
 * Fires once, 0.1 s after Start. It spawns the bullet prefab at this object's position and
 * rotation, then plays the first child particle system together with its children.
 */
using UnityEngine;

public class Bulletspawnplane : MonoBehaviour
{
	public TeamHolder teamHolder;

	public GameObject bullet;

	public TeamHolder teamHolderofgameobject;

	public Landfall.TABS.Team team;

	public int ammomax = 150;

	private int ammo;

	public float spread = 10f;
	public void Spawn()
	{
		GameObject.Instantiate(bullet, this.transform.position, this.transform.rotation);
		this.gameObject.GetComponentInChildren<ParticleSystem>().Play(true);
	}

	void Start()
	{
		this.Invoke("Spawn", 0.1f);
	}
}
