/*
 * Each battle test spawns an add-on unit for Red at the origin and a vanilla enemy for Blue some
 * metres up the z axis. It then runs the simulation for a set time and checks the projectiles,
 * effects, health and transforms that result. Host.Spawn clears the scene and seeds Random before
 * it spawns, which is why checks such as a single ProjectileHit or an exact health value can
 * repeat. Tests that build objects by hand call Host.Clear themselves.
 */
using System.Linq;
using Landfall.TABS;
using UModLoader;
using UnityEngine;

public class BattleTests
{
	/// <summary>
	/// Finds every live unit whose entity name matches exactly. It is used to count summoned units
	/// such as the lich.
	/// </summary>
	static Unit[] Units(string name) => Object.FindObjectsOfType<Unit>().Where(u => u.Entity.Name == name).ToArray();

	[Fact]
	public void ZeusBoltIsBigDeadlyAndStunsThroughItsExplosion()
	{
		Host.Spawn("Zeus ++");
		Unit jarl = Host.Enemy("Jarl", 10f);
		// After 0.04 s exactly one bolt must exist, since Single throws when there are none or
		// several.
		Simulation.Run(0.04f);
		ProjectileHit bolt = Object.FindObjectsOfType<ProjectileHit>().Single();
		Assert.Equal(Vector3.one * 5f, bolt.transform.localScale);
		Assert.Equal(500f, bolt.damage);
		// Compared by reference: the spawn entry must be the very pooled Zeusprojhit object.
		Assert.Same(UPool.MyPool.GetObject("Zeusprojhit"), bolt.objectsToSpawn.Single().objectToSpawn);
		Assert.Equal(0.3f, bolt.GetComponent<TrailRenderer>().time);
		Simulation.Run(1f);
		// A Jarl starts at 1200 health (the untouched value asserted at the end of this file), so
		// one 500-damage bolt leaves it at most 700.
		Assert.True(jarl.data.health <= 700f);
		Assert.NotNull(jarl.GetComponentInChildren<ZeusStun>());
		Assert.NotNull(jarl.GetComponentInChildren<StunEffect>());
	}

	[Fact]
	public void ApolloShotSummonsItsArrowUnitThreeSecondsAfterTheHit()
	{
		Host.Spawn("Apollo");
		Unit hoplite = Host.Enemy("Hoplite", 10f);
		// At 2.9 s no unit named Arrow exists yet and the hoplite still has its full 200 health.
		Simulation.Run(2.9f);
		Assert.DoesNotContain(Object.FindObjectsOfType<Unit>(), u => u.Entity.Name.StartsWith("Arrow"));
		Assert.Equal(200f, hoplite.data.health);
		// By 3.4 s the summoned unit is present and fights for Red, the shooter's team.
		Simulation.Run(0.5f);
		Assert.Contains(Object.FindObjectsOfType<Unit>(), u => u.Entity.Name.StartsWith("Arrow") && u.Team == Team.Red);
	}

	[Fact]
	public void MedusaShotsSeduceAndDisarm()
	{
		Host.Spawn("Medusa");
		Unit jarl = Host.Enemy("Jarl", 10f);
		Simulation.Run(0.6f);
		// Applied effects are looked up among the enemy's children. An empty right hand shows the
		// weapon was dropped within 0.6 s.
		Assert.NotNull(jarl.GetComponentInChildren<Removeweapons>());
		Assert.NotNull(jarl.GetComponentInChildren<DamageOverTimeEffect>());
		Assert.Null(jarl.holdingHandler.rightObject);
	}

	[Fact]
	public void DarkNecromancerShotSummonsALichAndArmsOnlyItsLaterHits()
	{
		Host.Spawn("Dark Necromancer");
		Unit jarl = Host.Enemy("Jarl", 10f);
		Simulation.Run(0.04f);
		// The single flying projectile carries two ProjectileHit components in child order. The
		// first spawns nothing and may hit team mates; the second spawns Darkprojpower and ignores
		// team mates.
		ProjectileHit[] hits = Object.FindObjectsOfType<MoveTransform>().Single().GetComponentsInChildren<ProjectileHit>();
		Assert.Empty(hits[0].objectsToSpawn);
		Assert.False(hits[0].ignoreTeamMates);
		Assert.Same(UPool.MyPool.GetObject("Darkprojpower"), hits[1].objectsToSpawn.Single().objectToSpawn);
		Assert.True(hits[1].ignoreTeamMates);
		// Every size-scaled add-effect under the first hit must also apply to dead units.
		Assert.All(hits[0].GetComponentsInChildren<ProjectileHitAddEffectWithSize>(), e => Assert.True(e.addToDead));
		// By this point the shot has already summoned exactly one lich.
		Assert.Single(Units("Lich summons"));
		Simulation.Run(1f);
		Assert.NotNull(jarl.GetComponentInChildren<SUDarknecro>());
	}

	[Fact]
	public void ProjectilesPassAGhostUnlessItsPassIsDisabled()
	{
		Unit ghost = Host.Spawn("Ghost");
		Host.Enemy("Musketeer", 10f);
		Simulation.Run(0.5f);
		// The ghost keeps its 500 health although a musketeer fired at it. The bullet is left
		// marked to hit its own unit and to skip one raycast frame.
		Assert.Equal(500f, ghost.data.health);
		ProjectileHit bullet = Object.FindObjectsOfType<ProjectileHit>().Single();
		Assert.True(bullet.canHitOrgUnit);
		Assert.Equal(1, bullet.GetComponent<RaycastTrail>().ignoredFrames);

		ghost = Host.Spawn("Ghost");
		// With every GhostProjPass on the second ghost disabled, the same kind of shot lands and
		// costs 50 health: 500 down to 450.
		foreach (GhostProjPass pass in ghost.GetComponentsInChildren<GhostProjPass>()) pass.enabled = false;
		Host.Enemy("Musketeer", 10f);
		Simulation.Run(0.5f);
		Assert.Equal(450f, ghost.data.health);
	}

	[Fact]
	public void GhostTurnsFaintAndUntargetableNearItsTargetUntilItIsFarAgain()
	{
		Unit ghost = Host.Spawn("Ghost");
		// The Unit component is disabled and the test sets the distance to target by hand, so near
		// (3 m) and far (30 m) are fixed values.
		ghost.enabled = false;
		ghost.data.distanceToTarget = 3f;
		Simulation.Run(5.5f);
		// After 5.5 s near the target the ghost has zero targeting priority and alpha 0.1. After 5
		// s at 30 m both are back to 1 and 0.6.
		Assert.Equal(0f, ghost.targetingPriorityMultiplier);
		Assert.All(ghost.GetComponentsInChildren<SkinnedMeshRenderer>(), r => Assert.Equal(0.1f, r.sharedMaterial.color.a));
		ghost.data.distanceToTarget = 30f;
		Simulation.Run(5f);
		Assert.Equal(1f, ghost.targetingPriorityMultiplier);
		Assert.All(ghost.GetComponentsInChildren<SkinnedMeshRenderer>(), r => Assert.Equal(0.6f, r.sharedMaterial.color.a));
	}

	[Fact]
	public void GhostWeaponSticksToTheEnemyItHitsButNotToWhatIsNoUnit()
	{
		Unit ghost = Host.Spawn("Ghost");
		GameObject weapon = ghost.holdingHandler.rightObject;
		// A hit on a bare GameObject, which has no Unit, leaves the weapon parented to the ghost.
		weapon.GetComponent<MeleeWeaponStickGhost>().DoEffect(new GameObject("rock").transform, new Collision());
		Assert.Same(ghost.transform, weapon.transform.parent);

		// An enemy only 1 m away is struck within 0.1 s. The weapon is then reparented to that
		// enemy and a DamageOverTimeEffect is applied.
		Unit hoplite = Host.Enemy("Hoplite", 1f);
		Simulation.Run(0.1f);
		Assert.Same(hoplite.transform, weapon.transform.parent);
		Assert.NotNull(hoplite.GetComponentInChildren<DamageOverTimeEffect>());
	}

	[Fact]
	public void PlaneGunsFireOnlyWhileTheTargetIsNear()
	{
		Unit pilot = Host.Spawn("German Pilot");
		// Builds a gun object under the pilot with a particle system and a disabled
		// Bulletspawnplane. Togglefire, added to the pilot, is what switches the spawner on.
		var gun = new GameObject("gun");
		gun.transform.parent = pilot.transform;
		gun.AddComponent<ParticleSystem>();
		Bulletspawnplane spawner = gun.AddComponent<Bulletspawnplane>();
		spawner.bullet = UPool.MyPool.GetObject("Gun Plane");
		spawner.enabled = false;
		pilot.gameObject.AddComponent<Togglefire>();
		// Counts live shots named exactly "Gun Plane".
		int Bullets() => Object.FindObjectsOfType<ProjectileHit>().Count(h => h.name == "Gun Plane");

		Unit enemy = Host.Enemy("Hoplite", 60f);
		Simulation.Run(0.3f);
		// With the enemy at 60 m the spawner stays off.
		Assert.False(spawner.enabled);

		// Moving the enemy to 8 m enables the spawner within 0.12 s. The first bullet and particle
		// play come only within a further 0.18 s.
		enemy.transform.position = new Vector3(0f, 0f, 8f);
		Simulation.Run(0.12f);
		Assert.True(spawner.enabled);
		Assert.Equal(0, Bullets());
		Simulation.Run(0.18f);
		Assert.Equal(1, Bullets());
		Assert.Equal(1, gun.GetComponent<ParticleSystem>().plays);
	}

	[Fact]
	public void PlaneProjPassLetsOnlyGunPlaneShotsSkipAFrame()
	{
		Unit hoplite = Host.Spawn("German Pilot");
		// The pass is added by hand to the main rig, and DoEffect is called directly with an empty
		// HitData.
		PlaneProjPass pass = hoplite.data.mainRig.gameObject.AddComponent<PlaneProjPass>();
		GameObject shot = Object.Instantiate(UPool.MyPool.GetObject("Gun Plane"));
		GameObject other = Object.Instantiate(UPool.MyPool.GetObject("Poseidonwater"));
		// A Gun Plane shot is let through and its trail is set to ignore one frame. Any other
		// projectile is also reported as handled, but its ignoredFrames is left alone. Once the
		// pass is disabled it returns false and changes nothing.
		Assert.True(pass.DoEffect(new HitData(), shot));
		Assert.Equal(1, shot.GetComponent<RaycastTrail>().ignoredFrames);
		other.GetComponent<RaycastTrail>().ignoredFrames = 3;
		Assert.True(pass.DoEffect(new HitData(), other));
		Assert.Equal(3, other.GetComponent<RaycastTrail>().ignoredFrames);
		pass.enabled = false;
		shot.GetComponent<RaycastTrail>().ignoredFrames = 3;
		Assert.False(pass.DoEffect(new HitData(), shot));
		Assert.Equal(3, shot.GetComponent<RaycastTrail>().ignoredFrames);
	}

	/// <summary>
	/// Builds a bare rocket at the given point: a sphere collider, a Red TeamHolder aimed at target
	/// (which may be null), and a RocketMovement that spawns the pooled "stolen banana" object when
	/// it bursts.
	/// </summary>
	static RocketMovement Rocket(Transform target, Vector3 at)
	{
		var rocket = new GameObject("rocket");
		rocket.transform.position = at;
		rocket.AddComponent<SphereCollider>();
		TeamHolder holder = rocket.AddComponent<TeamHolder>();
		holder.team = Team.Red;
		holder.target = target;
		RocketMovement movement = rocket.AddComponent<RocketMovement>();
		movement.objectToSpawn = UPool.MyPool.GetObject("stolen banana");
		return movement;
	}

	[Fact]
	public void RocketSteersToItsTargetAndBurstsOnceOnAnEnemy()
	{
		Unit friend = Host.Spawn("Apollo");
		Unit enemy = Host.Enemy("Jarl", 12f);
		// Both units are disabled, so only the rocket acts.
		enemy.enabled = false;
		friend.enabled = false;
		RocketMovement rocket = Rocket(enemy.data.mainRig.transform, new Vector3(0f, 1f, 0f));
		// The rocket starts facing +x, sideways to the enemy on +z. By 0.5 s its forward has
		// turned to a z component above 0.5.
		rocket.transform.rotation = Quaternion.LookRotation(Vector3.right);
		Simulation.Run(0.5f);
		// Assert.True on a UnityEngine.Object uses Unity's bool conversion, which stays true until
		// the object is destroyed.
		Assert.True(rocket);
		Assert.True(rocket.transform.forward.z > 0.5f);
		Simulation.Run(3f);
		Assert.False(rocket);
		// The burst took 35 from Jarl's 1200. The Red friend at the origin, where the rocket
		// started, is left at full health.
		Assert.Equal(1165f, enemy.data.health);
		Assert.Equal(friend.data.maxHealth, friend.data.health);
	}

	[Fact]
	public void RocketWithNoTargetFliesOnWithoutBursting()
	{
		// Clear without a spawn leaves an empty scene, so there is nothing for the rocket to burst
		// on.
		Host.Clear();
		RocketMovement rocket = Rocket(null, new Vector3(0f, 1f, 5f));
		Simulation.Run(1f);
		Assert.True(rocket);
	}

	[Fact]
	public void ArrowLocksOntoTheUnitNearestItsTargetOrElseTheTarget()
	{
		Host.Clear();
		// near is moved to (6, 0, 20) and far stays at (0, 0, 26). The mark at (0, 1, 24) is about
		// 2.2 m from far and about 7.3 m from near, so the arrow must lock onto far.
		Unit near = Host.Enemy("Jarl", 20f), far = Host.Enemy("Jarl", 26f);
		near.enabled = far.enabled = false;
		near.transform.position = new Vector3(6f, 0f, 20f);
		var arrow = new GameObject("arrow");
		arrow.transform.position = new Vector3(0f, 1f, 0f);
		arrow.AddComponent<SphereCollider>();
		TeamHolder holder = arrow.AddComponent<TeamHolder>();
		holder.target = new GameObject("mark") { transform = { position = new Vector3(0f, 1f, 24f) } }.transform;
		arrow.AddComponent<multiplearrowmovement>().objectToSpawn = UPool.MyPool.GetObject("stolen banana");
		Simulation.Run(4f);
		Assert.False(arrow);
		// Only far takes the 35-damage burst, going from 1200 to 1165.
		Assert.Equal(1165f, far.data.health);
		Assert.Equal(1200f, near.data.health);

		// The second arrow has no objectToSpawn and a mark at z -40, away from both Jarls. It must
		// head for the mark and be past z -20 after 2 s.
		arrow = new GameObject("arrow");
		arrow.AddComponent<SphereCollider>();
		arrow.AddComponent<TeamHolder>().target = new GameObject("mark") { transform = { position = new Vector3(0f, 1f, -40f) } }.transform;
		arrow.AddComponent<multiplearrowmovement>();
		Simulation.Run(2f);
		Assert.True(arrow.transform.position.z < -20f);
	}
}
