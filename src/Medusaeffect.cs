/*
 * Damages a unit and, after a delay, may turn it to stone. If its health is at or below 500 and a
 * 50% roll passes, all its rigidbodies are frozen, a sink-on-death component is configured, the
 * unit is recolored with stoneMaterial and it is killed. DoEffect caches the unit's parts and
 * calls Ping, which replays the particles, restarts DoStun and resets the tint timer used by
 * Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Landfall.TABS;

public class Medusaeffect : UnitEffectBase
{
	public override void DoEffect()
	{
		this.speed *= Random.Range(0.85f, 1.5f);
		this.stunTime *= Random.Range(0.85f, 1.5f);
		this.stunDelay *= Random.Range(0.85f, 1.5f);
		this.force *= Random.Range(0.5f, 3f);
		this.forceUp *= Random.Range(0.5f, 3f);
		this.scalingForce *= Random.Range(0.5f, 3f);
		this.colorHandler = base.transform.root.GetComponentInChildren<UnitColorHandler>();
		this.part = base.GetComponentsInChildren<ParticleSystem>();
		this.rigs = base.transform.root.GetComponentsInChildren<Rigidbody>();
		this.mainRig = base.transform.root.GetComponent<Unit>().data.mainRig;
		this.health = base.transform.root.GetComponent<Unit>().data.healthHandler;
		// data is read from the RigidbodyHolder's object and is used only for its health handler
		// when killing the unit.
		this.rigHolder = base.transform.root.GetComponentInChildren<RigidbodyHolder>();
		this.data = rigHolder.GetComponent<DataHandler>();
		this.Ping();
	}
	
	public override void Ping()
	{
		for (int i = 0; i < this.part.Length; i++)
		{
			this.part[i].transform.position = this.mainRig.transform.position;
			this.part[i].Play();
		}
		base.StopAllCoroutines();
		base.StartCoroutine(this.DoStun());
		this.currentTime = 0f;
	}
	
	private void Start()
	{
	}
	
	private void Update()
	{
		this.currentTime += Time.deltaTime * this.speed;
		this.currentColorValue = Mathf.Lerp(this.currentColorValue, this.colorCurve.Evaluate(this.currentTime), Time.deltaTime * 5f);
        if (this.colorHandler && this.currentTime < 0.35f)
		{
			this.color.color = this.gradient.Evaluate(this.currentTime);
			this.colorHandler.SetColor(this.color, this.colorCurve.Evaluate(this.currentTime));
		}
	}

        private IEnumerator DoStun()
        {
            this.health.TakeDamage(this.damage, base.transform.forward);
            yield return new WaitForSeconds(this.stunDelay);
            // chance >= 50 passes about half the time.
            float chance = Random.Range(0f, 100f);
            // Health is read after the delay, so this hit counts: a unit at 550 taking 100 damage
            // has 450 left and qualifies.
            if (base.transform.root.GetComponent<Unit>().data.health <= 500f && chance >= 50)
            {

                for (int l = 0; l < this.rigs.Length; l++)
                {
                    // Kinematic rigs stop responding to physics, which holds the unit in its pose
                    // while it sinks.
                    this.rigs[l].isKinematic = true;
                }
                this.health.gameObject.AddComponent<SinkOnDeath>().moveMultiplier = 1f;	
                this.health.gameObject.GetComponentInChildren<SinkOnDeath>().time = 2f;	
                this.health.gameObject.GetComponentInChildren<SinkOnDeath>().scale = true;		
                this.health.gameObject.GetComponentInChildren<SinkOnDeath>().secUntilScale = 2f;
                if (this.colorHandler)
                {
                    this.colorHandler.SetColor(this.stoneMaterial, 1f);
                }
                this.data.healthHandler.Die();
                // Destroying this effect's own object also ends this coroutine.
                Destroy(base.gameObject);
            }
        }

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

	private Rigidbody[] rigs;

	private Rigidbody mainRig;

	private HealthHandler health;

	private UnitColorHandler colorHandler;

	private ParticleSystem[] part;

	public UnitColorInstance stoneMaterial;

	private RigidbodyHolder rigHolder;

	private DataHandler data;

	private float currentTime = 1f;

	private float speed = 1f;
}
