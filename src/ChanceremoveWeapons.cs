/*
 * Applies a randomized hit to the unit this effect is on. DoEffect scales the tuning values once,
 * caches the unit's rigidbodies, health handler and color handler, then calls Ping. Each Ping
 * replays the particles at the main rigidbody, restarts DoStun and resets the color timer that
 * Update advances. DoStun pushes and damages the unit at once. After stunDelay it turns off the
 * gravity handler and, only while health is at most 300, may drop weapons and set the preferred
 * and attack distances to 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class ChanceremoveWeapons : UnitEffectBase {
    public float stunTime = 0.5f;

    public float stunDelay;

    public float force;

    public float forceUp;

    public float scalingForce;

    public float damage = 15f;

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

    public override void DoEffect() {
        // Each factor gets its own roll, so force, forceUp and scalingForce can each land between
        // half and three times their set value; for example, a force of 100 becomes 50 to 300.
        speed *= Random.Range(0.85f, 1.5f);
        stunTime *= Random.Range(0.85f, 1.5f);
        stunDelay *= Random.Range(0.85f, 1.5f);
        force *= Random.Range(0.5f, 3f);
        forceUp *= Random.Range(0.5f, 3f);
        scalingForce *= Random.Range(0.5f, 3f);
        colorHandler = transform.root.GetComponentInChildren<UnitColorHandler>();
        part = GetComponentsInChildren<ParticleSystem>();
        rigs = transform.root.GetComponentsInChildren<Rigidbody>();
        mainRig = transform.root.GetComponent<Unit>().data.mainRig;
        health = transform.root.GetComponent<Unit>().data.healthHandler;
        Ping();
    }

    public override void Ping() {
        for (int i = 0; i < part.Length; i++) {
            part[i].transform.position = mainRig.transform.position;
            part[i].Play();
        }

        // Stopping first means a repeated hit restarts the stun instead of running two stuns side
        // by side.
        StopAllCoroutines();
        StartCoroutine(DoStun());
        currentTime = 0f;
    }

    private void Start() {
    }

    private void Update() {
        // currentTime restarts at 0 on each Ping, and the tint is only written while it is under
        // 0.35; at speed 1 that lasts 0.35 seconds, and at speed 1.5 about 0.23 seconds.
        currentTime += Time.deltaTime * speed;
        currentColorValue = Mathf.Lerp(currentColorValue, colorCurve.Evaluate(currentTime), Time.deltaTime * 5f);
        if (colorHandler && currentTime < 0.35f) {
            color.color = gradient.Evaluate(currentTime);
            colorHandler.SetColor(color, colorCurve.Evaluate(currentTime));
        }
    }

    //stuns the weapon and may force him to flee/drops something
    private IEnumerator DoStun() {
        mainRig.AddForceAtPosition(transform.forward * force + Vector3.up * forceUp,
                                   mainRig.position + Random.insideUnitSphere * 0.3f,
                                   ForceMode.Impulse);
        // VelocityChange ignores the main rigidbody's mass, unlike the impulse above, so this push
        // has the same effect on light and heavy units.
        mainRig.AddForceAtPosition(transform.forward * scalingForce,
                                   mainRig.position + Random.insideUnitSphere * 0.3f,
                                   ForceMode.VelocityChange);

        health.TakeDamage(damage, transform.forward);

        yield return new WaitForSeconds(stunDelay);

        health.GetComponent<GravityHandler>().enabled = false;

        var unit = transform.root.GetComponent<Unit>();
        var holding = unit.holdingHandler;

        float chance = Random.Range(0f, 100f);
        float hp = unit.data.health;

        // Units above 300 health stop here, after the push, the damage and the gravity change, so
        // they keep their weapons.
        if (hp > 300f) yield break;

        void SetDistancesToClose() {
            unit.m_PreferedDistance = 1f;
            unit.m_AttackDistance = 1f;
        }

        // One roll from 0 to 100 picks at most one branch: up to 30 drops the right weapon, above
        // 60 up to 80 drops everything and sets flee range to 2, above 80 drops the left weapon,
        // and above 30 up to 60 drops nothing; for example, a roll of 72 takes the middle branch.
        if (chance <= 30f) {
            // Drop the right weapon
            if (unit.WeaponHandler.rightWeapon) holding.LetGoOfWeapon(unit.WeaponHandler.rightWeapon.gameObject);
            holding.rightHandActivity = HoldingHandler.HandActivity.Idle;
            SetDistancesToClose();
        }

        if (chance <= 80f && chance > 60f) {
            // Drop everything
            holding.LetGoOfAll();
            holding.rightHandActivity = HoldingHandler.HandActivity.Idle;
            holding.leftHandActivity = HoldingHandler.HandActivity.Idle;
            SetDistancesToClose();
            unit.fleesWithinThisManyMeters = 2f;
        }

        if (chance <= 100f && chance > 80f) {
            // Drop the left weapon
            if (unit.WeaponHandler.leftWeapon) holding.LetGoOfWeapon(unit.WeaponHandler.leftWeapon.gameObject);
            holding.leftHandActivity = HoldingHandler.HandActivity.Idle;
            SetDistancesToClose();
        }
    }
}
