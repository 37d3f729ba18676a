/*
 * Knocks a unit back and damages it, then after a delay lifts all its rigidbodies into a brief
 * gravity-free float before slamming them down. DoEffect rolls random multipliers, caches the
 * unit's rigs, health handler and color handler, and calls Ping. Ping replays the particles at the
 * main rig, restarts the DoStun coroutine and resets currentTime, which Update uses to tint the
 * unit for a short window.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Landfall.TABS;

public class SUDarknecro : UnitEffectBase
{
	public override void DoEffect()
	{
		// Each call multiplies the current values, so calling DoEffect again on the same component
		// compounds the rolls.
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
		this.Ping();
	}
	
	public override void Ping()
	{
		for (int i = 0; i < this.part.Length; i++)
		{
			this.part[i].transform.position = this.mainRig.transform.position;
			this.part[i].Play();
		}
		// Stopping first means a repeated Ping restarts the sequence instead of running two
		// overlapping ones.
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
        // currentTime starts at 1, so nothing is tinted until Ping resets it. With speed 1 the
        // tint lasts 0.35 seconds, and with speed 1.5 about 0.23.
        if (this.colorHandler && this.currentTime < 0.35f)
		{
			this.color.color = this.gradient.Evaluate(this.currentTime);
			this.colorHandler.SetColor(this.color, this.colorCurve.Evaluate(this.currentTime));
		}
	}

	private IEnumerator DoStun()
	{
		// VelocityChange ignores mass, while the second push is an Impulse and so moves lighter
		// units more. Both pushes land at a random point within 0.3 of the centre, which adds
		// spin.
		this.mainRig.AddForceAtPosition(base.transform.forward * this.force + Vector3.up * this.forceUp, 
										this.mainRig.position + Random.insideUnitSphere * 0.3f, ForceMode.VelocityChange);
		this.mainRig.AddForceAtPosition(base.transform.forward * this.scalingForce,
										this.mainRig.position + Random.insideUnitSphere * 0.3f, ForceMode.Impulse);
		this.health.TakeDamage(this.damage, base.transform.forward);
		yield return new WaitForSeconds(this.stunDelay);
		this.health.GetComponent<GravityHandler>().enabled = false;
		this.health.GetComponent<DataHandler>().fallTime = 0.5f;
		// Counts simulated time in physics steps: with stunTime 0.5 and a 0.02 fixed step, this
		// waits 25 steps.
		for (float i = 0f; i < this.stunTime; i += Time.fixedDeltaTime)
		{
			yield return new WaitForFixedUpdate();
		}
		for (int j = 0; j < this.rigs.Length; j++)
		{
			this.rigs[j].velocity = new Vector3(Random.Range(-5f, 5f), 3f, Random.Range(-5f, 5f));
			this.rigs[j].angularVelocity = new Vector3(Random.Range(-10f, 10f), Random.Range(-10f, 10f), Random.Range(-10f, 10f));
			this.rigs[j].useGravity = false;
            this.rigs[j].transform.localScale = new Vector3(0.8f, 0.8f, 0.8f);
        }
		for (float k = 0f; k < 1f; k += Time.fixedDeltaTime)
		{
			yield return new WaitForFixedUpdate();
		}
		for (int l = 0; l < this.rigs.Length; l++)
		{
			this.rigs[l].velocity = new Vector3(Random.Range(-5f, 5f), -40f, Random.Range(-5f, 5f));
			this.rigs[l].angularVelocity = new Vector3(Random.Range(-70f, 70f), Random.Range(-70f, 70f), Random.Range(-70f, 70f));
			this.rigs[l].transform.localScale = new Vector3(1.2f, 1.2f, 1.2f);
		}
		// This loop runs in the same step as the slam, so the rigs end at scale 1 with gravity
		// back on.
		for (int m = 0; m < this.rigs.Length; m++)
		{
			this.rigs[m].useGravity = true;
			this.rigs[m].transform.localScale = new Vector3(1f, 1f, 1f);
        }
		this.health.GetComponent<GravityHandler>().enabled = true;
		yield break;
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
	
	private float currentTime = 1f;
	
	private float speed = 1f;
}
