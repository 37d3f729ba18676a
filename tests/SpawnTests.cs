/*
 * Checks what the add-on's spawn, weapon, clothes and combat-move hooks do to a freshly spawned
 * unit, and how its flight and spawner components behave over time. Each test spawns through
 * Host.Spawn, which clears and reseeds the scene, then reads transforms, components and materials.
 * Many reads go by child or rig index, so reordering rigs, props or moves breaks them.
 */
using System.Linq;
using Landfall.TABS;
using UModLoader;
using UnityEngine;

public class SpawnTests
{
	[Fact]
	public void EveryAddOnUnitSpawnsThroughAllItsHooks()
	{
		// ToList copies the keys first. Each spawn must start at full blueprint health and run
		// half a second against a hoplite without throwing.
		foreach (string name in Host.Mod["blueprints"].Keys.ToList())
		{
			Unit unit = Host.Spawn(name);
			Assert.Equal(Host.Blueprint(name).health, unit.data.health);
			Host.Enemy("Hoplite", 10f);
			Simulation.Run(0.5f);
		}
	}

	[Fact]
	public void SpawnSetUpShapesCyclopsGhostAndValkyrieChampion()
	{
		Unit cyclops = Host.Spawn("Cyclops");
		Rigidbody[] rigs = cyclops.GetComponent<RigidbodyHolder>().AllRigs;
		// Rig indices 0, 2 and 6 each pick one rig. Scales are compared to four decimal places.
		Assert.Equal(1.2f, rigs[0].transform.localScale.x, 4);
		Assert.Equal(1.35f, rigs[2].transform.localScale.y, 4);
		Assert.Equal(new Vector3(1.5f, 1.5f, 1f), rigs[6].transform.localScale);
		Assert.False(cyclops.data.canFall);

		Unit ghost = Host.Spawn("Ghost");
		// Every ghost renderer must be at alpha 0.6 and render queue 3000, and every collider must
		// carry its own GhostProjPass.
		Assert.All(ghost.GetComponentsInChildren<Renderer>(), r => Assert.Equal((0.6f, 3000), (r.sharedMaterial.color.a, r.sharedMaterial.renderQueue)));
		Assert.All(ghost.GetComponentsInChildren<Collider>(), c => Assert.NotNull(c.GetComponent<GhostProjPass>()));
		Assert.NotNull(ghost.GetComponent<ToggleGhostcolor>());

		// Seeding 3 and drawing one index, then reseeding 3 before the spawn, makes the spawn draw
		// the same index. The champion's right weapon must then be that database weapon.
		Random.InitState(3);
		int drawn = new[] { 2, 7, 40, 47, 48, 79, 80, 82, 86, 100, 99, 102, 131, 141, 160, 161, 162, 166, 167, 174, 196, 198, 203, 261, 259, 268, 269, 275 }[Random.Range(0, 28)];
		Random.InitState(3);
		Host.Blueprint("Valkyrie Champion").Spawn(Vector3.zero, Team.Red);
		Assert.Same(LandfallUnitDatabase.GetDatabase().Weapons[drawn], Host.Blueprint("Valkyrie Champion").RightWeapon);
	}

	[Fact]
	public void BundleModelsAndMountGoOnThePlane()
	{
		Unit plane = Host.Spawn("German Plane");
		// FindChildRecursive searches the whole hierarchy for the bundle model by name.
		Transform model = plane.transform.FindChildRecursive("hereliesdorito");
		Assert.False(model.FindChildRecursive("fire before crash").GetComponent<ParticleSystemRenderer>().enabled);
		MountPos mount = plane.GetComponentInChildren<MountPos>();
		// The mount shares the model's parent, has both joint strengths at 5000 and never lets go.
		Assert.Same(model.parent, mount.transform.parent);
		Assert.Equal((5000f, 5000f, true), (mount.jointStrength, mount.angularJointStrength, mount.neverLetGo));
		Assert.All(plane.GetComponentsInChildren<SkinnedMeshRenderer>(), r => Assert.False(r.enabled));
		// The pilot rides as a separate unit, and all its rig colliders are disabled.
		Unit pilot = Object.FindObjectsOfType<Unit>().Single(u => u.Entity.Name == "German Pilot");
		Assert.All(pilot.GetComponent<RigidbodyHolder>().AllRigs, r => Assert.False(r.GetComponent<Collider>().enabled));
		Assert.NotNull(pilot.transform.FindChildRecursive("dori"));
	}

	[Fact]
	public void HelperUnitsDieAfterTheirLifetime()
	{
		Unit arrow = Host.Spawn("Arrow1");
		// Arrow1 has gravity 100 and hidden eyes. It is alive at 1.9 s and dead by 2.1 s.
		Assert.Equal(100f, arrow.GetComponent<GravityHandler>().gravityData.gravity);
		Assert.False(arrow.GetComponent<EyeSpawner>().eyesVisible);
		Simulation.Run(1.9f);
		Assert.False(arrow.data.Dead);
		Simulation.Run(0.2f);
		Assert.True(arrow.data.Dead);

		Unit lich = Host.Spawn("Lich summons");
		// After 20.1 s the lich is destroyed outright, not merely dead.
		Simulation.Run(20.1f);
		Assert.False(lich);
	}

	[Fact]
	public void WeaponEditsGiveArrow1ItsGoldenWeaponAndDieAction()
	{
		Unit arrow = Host.Spawn("Arrow1");
		GameObject weapon = arrow.holdingHandler.rightObject;
		Assert.Equal(200f, weapon.GetComponent<CollisionWeapon>().damage);
		Assert.Equal(50f, weapon.GetComponent<DodgeMove>().moves[0].force);
		Assert.Equal("E_Angel_Explosion", weapon.GetComponent<MeleeWeaponSpawn>().objectToSpawn.name);
		Color gold = weapon.GetComponent<TrailRenderer>().startColor;
		// The trail material and the light both take the trail's start colour.
		Assert.Equal(gold, weapon.GetComponent<TrailRenderer>().material.color);
		Assert.Equal(gold, weapon.GetComponent<Light>().color);
		Assert.NotNull(weapon.transform.FindChildRecursive("ClaymoreAP"));
		// One step later the weapon has no MeshRenderer left.
		Simulation.Step();
		Assert.Empty(weapon.GetComponentsInChildren<MeshRenderer>());

		// Dying zeroes the weapon's damage. The weapon is destroyed by 1.1 s, while the unit lasts
		// until somewhere between 1.1 s and 2.1 s.
		arrow.data.healthHandler.Die();
		Assert.Equal(0f, weapon.GetComponent<CollisionWeapon>().damage);
		Simulation.Run(1.1f);
		Assert.False(weapon);
		Assert.True(arrow);
		Simulation.Run(1f);
		Assert.False(arrow);
	}

	[Fact]
	public void AHandOnlyWeaponEditLeavesTheOtherHandAlone()
	{
		Unit medusa = Host.Spawn("Medusa");
		GameObject right = medusa.holdingHandler.rightObject, left = medusa.holdingHandler.leftObject;
		// Medusa's right weapon fires 10 objects at normal scale. The left weapon is scaled to
		// zero yet carries a 5 m explosion.
		Assert.Equal(10, right.GetComponent<RangeWeapon>().numberOfObjects);
		Assert.Equal(Vector3.one, right.transform.localScale);
		Assert.Equal(Vector3.zero, left.transform.localScale);
		Assert.Equal(5f, left.GetComponent<Explosion>().radius);

		Unit anubis = Host.Spawn("Anubis");
		// Each hand's edit sets only its own weapon: the staff on the right at scale 1, the
		// fireball on the left at scale 3.
		Assert.Same(UPool.MyPool.GetObject("Anubisstaff"), anubis.holdingHandler.rightObject.GetComponent<RangeWeapon>().objectToSpawn);
		Assert.Same(UPool.MyPool.GetObject("Anubisfireball"), anubis.holdingHandler.leftObject.GetComponent<RangeWeapon>().objectToSpawn);
		Assert.Equal(3f, anubis.holdingHandler.leftObject.transform.localScale.x);
		Assert.Equal(1f, anubis.holdingHandler.rightObject.transform.localScale.x);
	}

	[Fact]
	public void CombatMoveEditsGoByIndex()
	{
		Unit necromancer = Host.Spawn("Dark Necromancer");
		BlockMove[] blocks = necromancer.GetComponentsInChildren<BlockMove>();
		// Blocks are read in child order. The first five have block power 1000000, only the first
		// reflects, and the sixth is 0.
		Assert.Equal(new[] { 1000000f, 1000000f, 1000000f, 1000000f, 1000000f, 0f }, blocks.Select(b => b.blockPower));
		Assert.True(blocks[0].reflect);
		Wings wings = necromancer.GetComponentInChildren<Wings>();
		Assert.Equal((2f, 10f), (wings.flightForce, wings.heightVariance));
		Assert.Equal(Vector3.zero, wings.transform.localScale);

		Unit plane = Host.Spawn("Test Plane");
		// The test plane's flight curve is a single key, (40, 2).
		Assert.Equal(new Keyframe(40f, 2f), plane.GetComponentInChildren<Wings>().flightCurve.keys.Single());
		Assert.Equal(CombatMoveDataInstance.ForceDirection.Back, plane.GetComponentInChildren<ConditionalEvent>().GetComponent<DodgeMove>().moves[0].forceDirection);
	}

	[Fact]
	public void ClothesEditsRecolourPegasusProps()
	{
		Unit pegasus = Host.Spawn("Pegasus");
		Color[] colours = pegasus.GetComponentsInChildren<CharacterItem>().Select(p => p.GetComponent<Renderer>().sharedMaterial.color).ToArray();
		Color jewel = ((GameObject)ULoader.VDic["clothes"]["Cp_Elephant_Headjewelery001"]).GetComponent<Renderer>().sharedMaterial.color;
		// Props in child order: the first and fourth get fixed gold tones, the second and third
		// copy the vanilla head jewel's colour, and the fifth is mid grey.
		Assert.Equal(new Color32(230, 188, 53, 255), colours[0]);
		Assert.Equal(jewel, colours[1]);
		Assert.Equal(jewel, colours[2]);
		Assert.Equal(new Color32(196, 153, 12, 255), colours[3]);
		Assert.Equal(new Color(0.5f, 0.5f, 0.5f), colours[4]);

		Unit pilot = Host.Spawn("German Pilot");
		// Only the pilot's second prop holds the dori child.
		Assert.NotNull(pilot.GetComponentsInChildren<CharacterItem>()[1].transform.FindChildRecursive("dori"));
		Assert.Null(pilot.GetComponentsInChildren<CharacterItem>()[0].transform.FindChildRecursive("dori"));
	}

	[Fact]
	public void SuccubusWingsDropNearTheTargetAndHoldForTheDelay()
	{
		Unit succubus = Host.Spawn("Succubus");
		Wings wings = succubus.GetComponentInChildren<Wings>();
		Animator animator = wings.GetComponentInChildren<Animator>();
		Unit enemy = Host.Enemy("Hoplite", 10f);
		// Until 0.96 s the curve is (20, 2). By 1.06 s it has dropped to (1, 1) with the animator
		// slowed to 0.1. After the enemy moves 100 m away, the drop still holds at 0.5 s and is
		// undone by 1.1 s.
		Simulation.Run(0.96f);
		Assert.Equal(new Keyframe(20f, 2f), wings.flightCurve.keys.Single());
		Simulation.Run(0.1f);
		Assert.Equal(new Keyframe(1f, 1f), wings.flightCurve.keys.Single());
		Assert.Equal(0.1f, animator.speed);

		enemy.transform.position = new Vector3(0f, 0f, 100f);
		Simulation.Run(0.5f);
		Assert.Equal(new Keyframe(1f, 1f), wings.flightCurve.keys.Single());
		Simulation.Run(0.6f);
		Assert.Equal(new Keyframe(20f, 2f), wings.flightCurve.keys.Single());
		Assert.Equal(1f, animator.speed);
	}

	[Fact]
	public void FlightControllersWaitForTheirWarmUp()
	{
		Unit plane = Host.Spawn("Test Plane");
		Wings wings = plane.GetComponentInChildren<Wings>();
		Host.Enemy("Hoplite", 10f);
		// The plane's curve stays (40, 2) at 0.1 s. By 0.14 s it is (6, 2) with velocity (0, 40,
		// 20).
		Simulation.Run(0.1f);
		Assert.Equal(new Keyframe(40f, 2f), wings.flightCurve.keys.Single());
		Simulation.Run(0.04f);
		Assert.Equal(new Keyframe(6f, 2f), wings.flightCurve.keys.Single());
		Assert.Equal(new Vector3(0f, 40f, 20f), plane.data.currentVelocity);

		Unit zeus = Host.Spawn("Zeus ++");
		Wings hover = zeus.GetComponentInChildren<Wings>();
		// Zeus hovers on (10, 5) until 4.98 s and switches to (20, 3) by 5.02 s.
		Simulation.Run(4.98f);
		Assert.Equal(new Keyframe(10f, 5f), hover.flightCurve.keys.Single());
		Simulation.Run(0.04f);
		Assert.Equal(new Keyframe(20f, 3f), hover.flightCurve.keys.Single());
	}

	[Fact]
	public void PoseidonsCloudSpawnsWaterEveryFifthOfASecond()
	{
		Host.Spawn("Poseidon");
		// Water explosions are picked out by their force of -200.
		int Waters() => Object.FindObjectsOfType<Explosion>().Count(e => e.force == -200f);
		Simulation.Run(0.08f);
		Assert.Equal(0, Waters());
		Simulation.Run(0.04f);
		// There are none at 0.08 s, nine by 0.12 s and 18 after a further 0.2 s, so each spawn
		// adds nine.
		Assert.Equal(9, Waters());
		Simulation.Run(0.2f);
		Assert.Equal(18, Waters());
	}
}
