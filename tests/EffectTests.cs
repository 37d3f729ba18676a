/*
 * Each effect test spawns one vanilla unit alone at 50 m, applies a pooled effect to it through
 * Host.Apply, then steps the simulation and checks health, gravity, weapons and visuals. Effects
 * that roll for an outcome are driven by Host.SeedWhere with Host.Roll, which reseed Random so
 * that the effect's own draws land in the wanted band. Health values follow from a Jarl's 1200 and
 * a Hoplite's 200, minus the pooled damage checked in the loading tests.
 */
using System.Linq;
using Landfall.TABS;
using UnityEngine;

public class EffectTests
{
	/// <summary>
	/// Clearing also seeds Random with 1. The unit spawns for Blue at 50 m.
	/// </summary>
	static Unit Lone(string vanilla)
	{
		Host.Clear();
		return Host.Enemy(vanilla, 50f);
	}

	static bool Gravity(Unit unit) => unit.GetComponent<GravityHandler>().enabled;

	/// <summary>Both the gravity handler and every rigidbody's gravity are as wanted.</summary>
	static void AssertGravity(Unit unit, bool on)
	{
		Assert.Equal(on, Gravity(unit));
		Assert.All(unit.GetComponent<RigidbodyHolder>().AllRigs, r => Assert.Equal(on, r.useGravity));
	}

	[Fact]
	public void DarkNecroPowerHurtsFloatsAndSlamsTheUnitAndARepeatHitPingsIt()
	{
		Unit jarl = Lone("Jarl");
		Host.Apply("Darknecropower", jarl);
		// The 20 damage lands at once on Apply, before any step: 1200 to 1180.
		Assert.Equal(1180f, jarl.data.health);
		Simulation.Step();
		Assert.False(Gravity(jarl));
		Assert.Equal(0.5f, jarl.data.fallTime);
		bool floated = false;
		// Within 300 steps the main rig must at some point be scaled to 0.8 with gravity off. By
		// the end every rig is back at scale 1 with gravity on.
		for (int i = 0; i < 300; i++)
		{
			Simulation.Step();
			floated |= jarl.data.mainRig.transform.localScale.x == 0.8f && !jarl.data.mainRig.useGravity;
		}
		Assert.True(floated);
		Assert.True(Gravity(jarl));
		Assert.All(jarl.GetComponent<RigidbodyHolder>().AllRigs, r => Assert.Equal((true, 1f), (r.useGravity, r.transform.localScale.x)));

		// A second application adds no second SUDarknecro but still deals its 20 damage, 1180 to
		// 1160.
		Host.Apply("Darknecropower", jarl);
		Assert.Single(jarl.GetComponentsInChildren<SUDarknecro>());
		Assert.Equal(1160f, jarl.data.health);
	}

	[Fact]
	public void MedusaEffectTurnsAUnitOfAtMost500HealthToStoneOnHalfTheRolls()
	{
		Unit hoplite = Lone("Hoplite");
		// Host.Roll(0) reproduces the six tuning draws and then the 0 to 100 roll, with no pushes.
		// A roll of 50 or more turns the hoplite to stone; a roll below 50 only deals 5 damage
		// (200 to 195).
		Host.SeedWhere(() => Host.Roll(0), chance => chance >= 50f);
		Host.Apply("Medusaeffect", hoplite);
		Simulation.Step();
		Assert.True(hoplite.data.Dead);
		Assert.All(hoplite.GetComponent<RigidbodyHolder>().AllRigs, r => Assert.True(r.isKinematic));
		Assert.Equal((2f, true), (hoplite.GetComponent<SinkOnDeath>().time, hoplite.GetComponent<SinkOnDeath>().scale));
		// Exactly one SinkOnDeath is added, and one step later the effect has removed itself.
		Assert.Single(hoplite.GetComponents<SinkOnDeath>());
		Simulation.Step();
		Assert.Empty(hoplite.GetComponentsInChildren<Medusaeffect>());

		hoplite = Lone("Hoplite");
		Host.SeedWhere(() => Host.Roll(0), chance => chance < 50f);
		Host.Apply("Medusaeffect", hoplite);
		Simulation.Run(0.1f);
		Assert.Equal((false, 195f), (hoplite.data.Dead, hoplite.data.health));

		Unit jarl = Lone("Jarl");
		// Jarl's 1200 health is above the 500 limit, so even a passing roll neither kills it nor
		// adds SinkOnDeath.
		Host.SeedWhere(() => Host.Roll(0), chance => chance >= 50f);
		Host.Apply("Medusaeffect", jarl);
		Simulation.Run(0.1f);
		Assert.False(jarl.data.Dead);
		Assert.Null(jarl.GetComponent<SinkOnDeath>());
	}

	[Fact]
	public void GhostEffectFadesTheUnitThenLeavesItHalfSeen()
	{
		Unit jarl = Lone("Jarl");
		Host.Apply("Ghosteffect", jarl);
		Simulation.Run(0.1f);
		// Right after applying, the skinned renderers are at alpha 0.1 and a particle player has
		// played. By 9.6 s they sit at 0.3.
		Assert.All(jarl.GetComponentsInChildren<SkinnedMeshRenderer>(), r => Assert.Equal(0.1f, r.sharedMaterial.color.a));
		Assert.True(jarl.GetComponent<ParticlePlayer>().plays > 0);
		Simulation.Run(9.5f);
		Assert.All(jarl.GetComponentsInChildren<SkinnedMeshRenderer>(), r => Assert.Equal(0.3f, r.sharedMaterial.color.a));
	}

	[Fact]
	public void RemoveweaponsDropsBothWeaponsAfterItsStun()
	{
		Unit hoplite = Lone("Hoplite");
		GameObject spear = hoplite.holdingHandler.rightObject;
		Host.Apply("Medusaeffect2", hoplite);
		// At 0.06 s the spear is still held. By 0.12 s both hands are empty, the spear is
		// unparented and the left hand is idle.
		Simulation.Run(0.06f);
		Assert.Same(spear, hoplite.holdingHandler.rightObject);
		Simulation.Run(0.06f);
		Assert.Null(hoplite.holdingHandler.rightObject);
		Assert.Null(hoplite.holdingHandler.leftObject);
		Assert.Null(spear.transform.parent);
		Assert.Equal(HoldingHandler.HandActivity.Idle, hoplite.holdingHandler.leftHandActivity);
	}

	[Theory]
	[InlineData(0f, 30f, true, false, 0f)]
	[InlineData(30.01f, 60f, false, false, 0f)]
	[InlineData(60.01f, 80f, true, true, 2f)]
	[InlineData(80.01f, 100f, false, true, 0f)]
	public void ChanceremoveWeaponsDropsByItsRoll(float from, float to, bool right, bool left, float flee)
	{
		Unit hoplite = Lone("Hoplite");
		// Roll(2) adds two insideUnitSphere draws before the 0 to 100 roll. Each row picks one
		// band: up to 30 drops the right weapon, 30 to 60 drops nothing, 60 to 80 drops both and
		// sets a flee distance of 2, and above 80 drops the left. Attack distance becomes 1
		// whenever a hand was emptied.
		Host.SeedWhere(() => Host.Roll(2), chance => chance >= from && chance <= to);
		Host.Apply("Cyclopseffect", hoplite);
		Simulation.Step();
		// Gravity is off after one step, whatever the roll.
		Assert.False(Gravity(hoplite));
		Assert.Equal((right, left, flee), (hoplite.holdingHandler.rightObject == null, hoplite.holdingHandler.leftObject == null, hoplite.fleesWithinThisManyMeters));
		Assert.Equal(right || left ? 1f : 0f, hoplite.m_AttackDistance);
	}

	[Fact]
	public void ChanceremoveWeaponsClosesInWhenTheRolledHandIsEmpty()
	{
		Unit hoplite = Lone("Hoplite");
		// The left weapon is released beforehand, so a roll above 80 finds that hand already
		// empty. The unit still takes attack distance 1 with an idle left hand and keeps its right
		// weapon.
		hoplite.holdingHandler.LetGoOfWeapon(hoplite.holdingHandler.leftObject);
		Host.SeedWhere(() => Host.Roll(2), chance => chance > 80f);
		Host.Apply("Cyclopseffect", hoplite);
		Simulation.Step();
		Assert.Equal((1f, HoldingHandler.HandActivity.Idle), (hoplite.m_AttackDistance, hoplite.holdingHandler.leftHandActivity));
		Assert.NotNull(hoplite.holdingHandler.rightObject);
	}

	[Fact]
	public void ChanceremoveWeaponsSparesUnitsAbove300Health()
	{
		Unit jarl = Lone("Jarl");
		// A roll in the right-hand band still leaves a 1200-health Jarl armed, though its gravity
		// is switched off.
		Host.SeedWhere(() => Host.Roll(2), chance => chance <= 30f);
		Host.Apply("Cyclopseffect", jarl);
		Simulation.Step();
		Assert.False(Gravity(jarl));
		Assert.NotNull(jarl.holdingHandler.rightObject);
	}

	[Fact]
	public void FeatherEffectLetsTheUnitFloatForItsStun()
	{
		Unit jarl = Lone("Jarl");
		Host.Apply("feathereffect", jarl);
		// 5 damage lands at once: 1200 to 1195. Gravity stays off through 1.4 s and is back by 1.6
		// s.
		Assert.Equal(1195f, jarl.data.health);
		Simulation.Run(1.4f);
		AssertGravity(jarl, false);
		Simulation.Run(0.2f);
		AssertGravity(jarl, true);
	}

	[Fact]
	public void ZeusStunKnocksSpinsAndRestoresTheUnit()
	{
		Unit jarl = Lone("Jarl");
		Host.Apply("ZeusStun2", jarl);
		Assert.Equal(1180f, jarl.data.health);
		// A force of 100 sends the main rig above 50 m/s before any step.
		Assert.True(jarl.data.mainRig.velocity.magnitude > 50f);
		Simulation.Run(0.1f);
		AssertGravity(jarl, false);
		Assert.NotEqual(Vector3.zero, jarl.data.mainRig.angularVelocity);
		Simulation.Run(4.5f);
		AssertGravity(jarl, true);
	}

	[Fact]
	public void WaterPullHoldsTheUnitRisingThenGivesBackGravity()
	{
		Unit jarl = Lone("Jarl");
		// The gravity handler is disabled before applying, so finding it enabled afterwards shows
		// that WaterPull turned it on.
		jarl.GetComponent<GravityHandler>().enabled = false;
		Host.Apply("WaterPull", jarl);
		Simulation.Run(0.1f);
		// Every rig is held at exactly 2 m/s upward while it is pulled.
		Assert.All(jarl.GetComponent<RigidbodyHolder>().AllRigs, r => Assert.Equal(Vector3.up * 2f, r.velocity));
		Simulation.Run(1.3f);
		Assert.True(Gravity(jarl));
		Assert.Equal(1200f, jarl.data.health);
	}
}
