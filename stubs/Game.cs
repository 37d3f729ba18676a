/*
 * Stand-in for the game (Landfall.TABS and its component classes in the global namespace), which
 * these machines lack. Plain own code written from what the add-on calls: data holders with public
 * fields, and behaviour only where a job needs it: units and their spawning, health and death,
 * targeting of the nearest enemy, melee and range attacks, projectiles and their hits, explosions,
 * and applying an effect prefab to a unit. The content (weapons, effects, moves, clothes, bases,
 * blueprints) is read from content.txt beside this file.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Landfall.TABS;
using UnityEngine;
using UnityEngine.Events;

namespace Landfall.TABS
{
	public enum Team { Red, Blue }

	public class DatabaseEntity
	{
		public string Name, UModName;
		public Sprite SpriteIcon;
	}

	public class UnitBlueprint
	{
		public DatabaseEntity Entity = new DatabaseEntity();
		public float health = 100f, movementSpeedMuiltiplier = 1f, animationMultiplier = 1f, balanceMultiplier = 1f, massMultiplier = 1f;
		public float turnSpeed = 1f, sizeMultiplier = 1f, minSizeRandom = 1f, maxSizeRandom = 1f, targetingPriorityMultiplier = 1f, ArmLimitMultiplier = 1f;
		public int UnitCost = 100;
		public GameObject UnitBase, RightWeapon, LeftWeapon;
		public GameObject[] m_props, objectsToSpawnAsChildren;
		public UnitBlueprint[] Riders;
		public string footRef, vocalRef, deathRef;
		public bool scaleWeapons, excludeFromWinCondition, holdinigWithTwoHands, removeCloseRangeMiss;

		public UnitBlueprint Copy(string name)
		{
			var copy = (UnitBlueprint)MemberwiseClone();
			copy.Entity = new DatabaseEntity { Name = name, SpriteIcon = Entity.SpriteIcon };
			return copy;
		}

		/// <summary>
		/// The game's spawning: a copy of the base with the blueprint's health and team, then the
		/// loaded add-ons' hooks in the game's order around the props, moves, weapons and riders.
		/// </summary>
		public Unit Spawn(Vector3 position, Team team)
		{
			LandfallUnitDatabase db = LandfallUnitDatabase.GetDatabase();
			GameObject root = UnityEngine.Object.Instantiate(UnitBase, position, Quaternion.LookRotation(team == Team.Red ? Vector3.forward : -Vector3.forward));
			root.name = Entity.Name;
			root.transform.localScale *= sizeMultiplier;
			Unit unit = root.GetComponent<Unit>();
			unit.unitBlueprint = this;
			unit.Entity = Entity;
			unit.targetingPriorityMultiplier = targetingPriorityMultiplier;
			unit.data.health = unit.data.maxHealth = health;
			unit.data.team = team;
			root.GetComponent<TeamHolder>().team = team;
			if (Riders != null && Riders.Length > 0 && root.GetComponentInChildren<MountPos>() == null)
			{
				var mount = new GameObject("MountPos");
				mount.transform.parent = root.transform;
				mount.transform.localPosition = new Vector3(0f, 1.5f, 0f);
				mount.AddComponent<MountPos>();
			}
			UModLoader.ModLoader.Hook("CodeOnSpawn", unit, db);
			for (int i = 0; i < (m_props?.Length ?? 0); i++)
			{
				GameObject prop = Child(m_props[i], root);
				UModLoader.ModLoader.Hook("EditClothes", prop, prop.GetComponent<CharacterItem>(), new PropItemData(), unit, i, db);
			}
			for (int i = 0; i < (objectsToSpawnAsChildren?.Length ?? 0); i++)
				UModLoader.ModLoader.Hook("EditCombatMoves", Child(objectsToSpawnAsChildren[i], root), i, unit, db);
			Hold(unit, RightWeapon, HoldingHandler.HandType.Right, db);
			Hold(unit, LeftWeapon, HoldingHandler.HandType.Left, db);
			foreach (UnitBlueprint rider in Riders ?? new UnitBlueprint[0])
			{
				MountPos mount = root.GetComponentInChildren<MountPos>();
				mount.riders.Add(rider.Spawn(mount.transform.position, team));
			}
			UModLoader.ModLoader.Hook("CodeAfterSpawn", unit, db);
			return unit;
		}

		static GameObject Child(GameObject prefab, GameObject root)
		{
			GameObject copy = UnityEngine.Object.Instantiate(prefab, root.transform.position, root.transform.rotation);
			copy.transform.parent = root.transform;
			return copy;
		}

		void Hold(Unit unit, GameObject prefab, HoldingHandler.HandType hand, LandfallUnitDatabase db)
		{
			if (prefab == null) return;
			GameObject weapon = Child(prefab, unit.gameObject);
			weapon.transform.localPosition = new Vector3(hand == HoldingHandler.HandType.Right ? 0.4f : -0.4f, 1.2f, 0.3f);
			if (scaleWeapons) weapon.transform.localScale *= sizeMultiplier;
			Weapon held = weapon.GetComponent<Weapon>();
			foreach (Weapon w in weapon.GetComponents<Weapon>()) w.connectedData = unit.data;
			if (hand == HoldingHandler.HandType.Right) { unit.holdingHandler.rightObject = weapon; unit.WeaponHandler.rightWeapon = held; }
			else { unit.holdingHandler.leftObject = weapon; unit.WeaponHandler.leftWeapon = held; }
			UModLoader.ModLoader.Hook("EditWeapons", weapon, hand, unit.data.team, unit, weapon.GetComponent<MeleeWeapon>(), weapon.GetComponent<RangeWeapon>(), db);
		}
	}

	public class Faction
	{
		public DatabaseEntity Entity = new DatabaseEntity();
		public List<UnitBlueprint> Units = new List<UnitBlueprint>();
		public bool m_displayFaction = true;
	}

	public class CharacterItem : MonoBehaviour { }
	public class PropItemData { }

	public class Unit : MonoBehaviour
	{
		public DataHandler data;
		public HoldingHandler holdingHandler;
		public UnitBlueprint unitBlueprint;
		public DatabaseEntity Entity;
		public float targetingPriorityMultiplier = 1f, m_PreferedDistance, m_AttackDistance, fleesWithinThisManyMeters;
		public bool neverStopRunning;
		public Team Team => data.team;
		public WeaponHandler WeaponHandler => GetComponent<WeaponHandler>();
		internal static readonly List<Unit> all = new List<Unit>();

		void Awake()
		{
			data = GetComponent<DataHandler>();
			holdingHandler = GetComponent<HoldingHandler>();
			RigidbodyHolder rigs = GetComponent<RigidbodyHolder>();
			rigs.AllRigs = GetComponentsInChildren<Rigidbody>();
			data.mainRig = rigs.AllRigs[0];
			data.healthHandler = GetComponent<HealthHandler>();
			data.unit = this;
			all.Add(this);
		}

		void OnDestroy() => all.Remove(this);

		/// <summary>Takes the nearest living enemy as target and walks toward it until a weapon reaches.</summary>
		void FixedUpdate()
		{
			if (data.Dead) return;
			Unit target = all.Where(u => !u.data.Dead && u.Team != Team)
				.OrderBy(u => Vector3.Distance(u.transform.position, transform.position)).FirstOrDefault();
			data.targetData = target ? target.data : null;
			data.distanceToTarget = target ? Vector3.Distance(target.transform.position, transform.position) : float.PositiveInfinity;
			GetComponent<TeamHolder>().target = target ? target.data.mainRig.transform : null;
			if (!target) return;
			float reach = GetComponentsInChildren<Weapon>().Where(w => w.connectedData == data).Select(w => w.maxRange).DefaultIfEmpty(1.5f).Max();
			if (data.distanceToTarget > reach * 0.9f)
			{
				Vector3 step = (target.transform.position - transform.position).normalized * 2f * unitBlueprint.movementSpeedMuiltiplier * Time.fixedDeltaTime;
				transform.position += data.distanceToTarget > step.magnitude ? step : Vector3.zero;
			}
		}
	}

	public class LandfallUnitDatabase
	{
		static LandfallUnitDatabase database;
		/// <summary>The content by category and name, as the loader's VDic hands it on.</summary>
		public readonly Dictionary<string, Dictionary<string, object>> content;
		public List<GameObject> Weapons;

		LandfallUnitDatabase()
		{
			content = Content.Build();
			Weapons = content["weapons"].Values.Cast<GameObject>().ToList();
			while (Weapons.Count <= 275)
			{
				var blank = new GameObject("Weapon " + Weapons.Count) { isPrefab = true };
				blank.AddComponent<MeleeWeapon>();
				blank.AddComponent<CollisionWeapon>();
				blank.AddComponent<Holdable>();
				Weapons.Add(blank);
			}
		}

		public static LandfallUnitDatabase GetDatabase() => database ?? (database = new LandfallUnitDatabase());
	}
}

/// <summary>Applying an effect prefab to a unit, as the game does, and the team of whatever holds a component.</summary>
public static class Effects
{
	public static void Apply(UnitEffectBase prefab, Unit unit, bool toDead = false)
	{
		if (!prefab || !unit || (unit.data.Dead && !toDead)) return;
		UnitEffectBase carried = unit.GetComponentsInChildren<UnitEffectBase>().FirstOrDefault(e => e.GetType() == prefab.GetType());
		if (carried)
		{
			carried.Ping();
			return;
		}
		GameObject copy = UnityEngine.Object.Instantiate(prefab.gameObject, unit.transform.position, unit.transform.rotation);
		copy.transform.parent = unit.transform;
		copy.GetComponentsInChildren<UnitEffectBase>().First(e => e.GetType() == prefab.GetType()).DoEffect();
	}

	internal static Team? TeamOf(GameObject obj)
	{
		Unit unit = obj.transform.root.GetComponent<Unit>();
		if (unit) return unit.Team;
		TeamHolder holder = obj.GetComponentInParent<TeamHolder>();
		return holder ? holder.team : (Team?)null;
	}

	internal static void SetTeam(GameObject obj, Team? team)
	{
		if (team == null) return;
		(obj.GetComponent<TeamHolder>() ?? obj.AddComponent<TeamHolder>()).team = team.Value;
	}

	internal static Unit UnitOf(Component c) => c.transform.root.GetComponent<Unit>();
}

public class DataHandler : MonoBehaviour
{
	public float health, maxHealth, distanceToTarget = float.PositiveInfinity, fallTime;
	public bool Dead, canFall = true;
	public Team team;
	public Rigidbody mainRig;
	public HealthHandler healthHandler;
	public Unit unit;
	public DataHandler targetData;
	public Vector3 centerOfMass, currentVelocity;
}

public class HealthHandler : MonoBehaviour
{
	readonly List<Action> dieActions = new List<Action>();
	DataHandler data => GetComponent<DataHandler>();

	public void AddDieAction(Action action) => dieActions.Add(action);

	public void TakeDamage(float damage, Vector3 direction)
	{
		if (data.Dead) return;
		data.health -= damage;
		if (data.health <= 0f) Die();
	}

	public void Die()
	{
		if (data.Dead) return;
		data.Dead = true;
		foreach (Action action in dieActions.ToList()) action();
	}
}

public class GravityHandler : MonoBehaviour { public GravityData gravityData = new GravityData(); }
[Serializable] public class GravityData { public float gravity = 1f; }
public class RigidbodyHolder : MonoBehaviour { public Rigidbody[] AllRigs; public bool randomizeRigidbodySizes = true; }
public class WeaponHandler : MonoBehaviour { public Weapon rightWeapon, leftWeapon; }
public class MovementHandler : MonoBehaviour { public float lerpSpeed = 1f; public bool stopForTurns = true; }
public class Balance : MonoBehaviour { public float forceMultiplier = 1f; }
public class EyeSpawner : MonoBehaviour
{
	public AnimationCurve eyeSetCurve;
	public EyeSet[] eyeSets = { new EyeSet() };
	public bool eyesVisible = true;
	public void SetEyesVisable(bool visible) => eyesVisible = visible;
}
[Serializable] public class EyeSet { public AnimationCurve allEyesScaleCurve = new AnimationCurve(), allPupilSize = new AnimationCurve(); }

public class ParticlePlayer : MonoBehaviour
{
	public int plays;
	public void PlayEffect(int index, Vector3 position, Vector3 direction, SkinnedMeshRenderer renderer) => plays++;
}

public class UnitColorHandler : MonoBehaviour
{
	Renderer[] Renderers => transform.root.GetComponentsInChildren<SkinnedMeshRenderer>();
	public void SetColor(UnitColorInstance color, float value)
	{
		foreach (Renderer r in Renderers) r.material.color = new Color(color.color.r, color.color.g, color.color.b, r.material.color.a);
	}
	public void SetMaterial(Material material)
	{
		foreach (Renderer r in Renderers) r.material = material;
	}
}
[Serializable] public class UnitColorInstance { public Color color = Color.white; public bool acceptWhenDead; }

public class TeamHolder : MonoBehaviour
{
	public Team team;
	public Transform target;
}

public class HoldingHandler : MonoBehaviour
{
	public enum HandType { Right, Left }
	public enum HandActivity { Idle, HoldingRightObject, HoldingLeftObject, SwitchWeapon }
	public HandActivity rightHandActivity = HandActivity.HoldingRightObject, leftHandActivity = HandActivity.HoldingLeftObject;
	public GameObject rightObject, leftObject;

	/// <summary>Drops the weapon: it leaves the unit and its hand, and no longer fights for it.</summary>
	public void LetGoOfWeapon(GameObject weapon)
	{
		if (!weapon) return;
		WeaponHandler hands = GetComponent<WeaponHandler>();
		if (weapon == rightObject) { rightObject = null; hands.rightWeapon = null; }
		if (weapon == leftObject) { leftObject = null; hands.leftWeapon = null; }
		weapon.transform.parent = null;
		foreach (Weapon held in weapon.GetComponents<Weapon>()) held.connectedData = null;
	}

	public void LetGoOfAll()
	{
		LetGoOfWeapon(rightObject);
		LetGoOfWeapon(leftObject);
	}
}

public class MountPos : MonoBehaviour
{
	public enum MountType { Saddle, Standing }
	public MountType mountType;
	public MountAnimation mountAnimation = new MountAnimation();
	public bool neverLetGo, removeArmColliders, setGrounded, LockedLegs;
	public float jointStrength = 1000f, angularJointStrength = 1000f;
	internal readonly List<Unit> riders = new List<Unit>();

	void FixedUpdate()
	{
		foreach (Unit rider in riders.Where(r => r)) rider.transform.position = transform.position;
	}
}
[Serializable] public class MountAnimation { public bool animateHip = true, animateLeftLeg = true, animateLeftKnee = true, animateRightLeg = true, animateRightKnee = true; }

public class SinkOnDeath : MonoBehaviour { public float moveMultiplier, time, secUntilScale; public bool scale; }
public class UnitDontTakeDamageForSeconds : MonoBehaviour { public float seconds; }

public abstract class UnitEffectBase : MonoBehaviour
{
	public abstract void DoEffect();
	public abstract void Ping();
}
public class DamageOverTimeEffect : UnitEffectBase
{
	public UnitColorInstance color;
	public AnimationCurve colorCurve, damageCurve;
	public float damageMultiplier = 1f;
	public override void DoEffect() { }
	public override void Ping() { }
}
public class StunEffect : UnitEffectBase
{
	public UnitColorInstance color;
	public AnimationCurve colorCurve;
	public float stunTime = 1f;
	public override void DoEffect() { }
	public override void Ping() { }
}

public class ChangeTargetingType : MonoBehaviour { public float targetFriendlyFor, stopAttacksFor, teamDamage; public bool stopAttacks; }
public class VapireBite : MonoBehaviour
{
	public enum TargetPoint { mainRig, closestPart }
	public TargetPoint targetPoint;
	public UnitColorInstance color;
	public float damage, dist, rate;
	public int bites;
}
public class GoToBodyPart : MonoBehaviour
{
	public enum TargetPart { Head, Torso, Hip, Arm1, Arm2, Leg1, Leg2 }
	public TargetPart targetPart;
	public bool useCenterOfMass;
}
public class PlaySoundEffect : MonoBehaviour { public string soundRef; }
public class AddScreensShake : MonoBehaviour { public float amount = 1f; }
public class LightCurve : MonoBehaviour { public AnimationCurve curve; }

public class Wings : MonoBehaviour
{
	public AnimationCurve flightCurve = new AnimationCurve(new Keyframe(10f, 3f));
	public Animator animator1, animator2;
	public float deadPowerDecay = 1f, headM = 1f, legForceMultiplier = 1f, rotationTorque = 1f, flightForce = 1f, heightVariance, variationSpeed;
	public int mask;
	public bool setUnitMainRigKinematic, useWings = true, useWingsInPlacement;
}

[Serializable]
public class CombatMoveDataInstance
{
	public enum RigidBodyToMove { MainRig, All }
	public enum ForceDirection { Forward, Back, Randomize }
	public float force = 1f;
	public RigidBodyToMove rigidbodyToMove;
	public ForceDirection forceDirection;
	public bool includeWeapons;
}
public class DodgeMove : MonoBehaviour
{
	public float minRange, animationSpeed = 1f, forceMultiplier = 1f;
	public CombatMoveDataInstance[] moves = { new CombatMoveDataInstance() };
}
public class BlockMove : MonoBehaviour { public int projectilesPerBlock = 1; public float blockMoveImpulse, timeBetweenMeleeBlocks, blockPower; public bool reflect; }
public class ConditionalEvent : MonoBehaviour { public ConditionalEventInstance[] events = { new ConditionalEventInstance() }; }
[Serializable] public class ConditionalEventInstance { public EventCondition[] conditions = { new EventCondition() }; }
[Serializable] public class EventCondition { public float cooldownRange; }
/// <summary>Spawns its object with each attack of its weapon; in a combat move, at the unit when its target comes near.</summary>
public class SpawnObject : MonoBehaviour
{
	public GameObject objectToSpawn;
	float since = float.PositiveInfinity;

	void FixedUpdate()
	{
		since += Time.fixedDeltaTime;
		Unit unit = Effects.UnitOf(this);
		if (!objectToSpawn || GetComponentInParent<Weapon>() != null || !unit || unit.data.Dead || unit.data.distanceToTarget > 2.5f || since < 4f) return;
		since = 0f;
		Effects.SetTeam(Instantiate(objectToSpawn, unit.transform.position, unit.transform.rotation), unit.Team);
	}
}

[Serializable]
public class SpellAnimation
{
	public enum AnimationRig { RightHand, LeftHand, Torso }
	public AnimationRig animationRig;
	public RangeWeapon.SpawnRotation animationDirection;
	public bool setDirectionContinious;
	public float rigAnimationForce;
}
public class WeaponForceAnimation : MonoBehaviour { public float upwardsModifier; public SpellAnimation[] animations = { new SpellAnimation() }; }
[Serializable] public class HoldableData { public Vector3 relativePosition; }
public class Holdable : MonoBehaviour
{
	public HoldableData holdableData;
	public Rigidbody rig;
	void Awake() => rig = rig ? rig : GetComponent<Rigidbody>();
}
[Serializable] public class AnimationHoldingData { public float smoothness = 1f; }
public class HoldingAnimation : MonoBehaviour { public AnimationHoldingData animationHoldingData; }
public class ShowProjectile : MonoBehaviour { }
public class CollisionSound : MonoBehaviour { }
public class Whip : MonoBehaviour { public float force = 1f; }
public class StickPosition : MonoBehaviour { public bool lockRotation; public float radius; }
public class MeleeWeaponStick : MonoBehaviour
{
	public float breakForce, downwardsForceOnStuckRig, fixPositionAmount, time;
	public ConfigurableJoint joint;
	public UnityEvent stickEvent;
	public Rigidbody otherRigidbody;
	public bool hardStick, onlyOtherTeam, walkBackwardsWhenStuck;
}
public class ConfigurableJoint : Component { }

/// <summary>A held weapon attacks the holder's target when it is within maxRange and its cooldown has passed.</summary>
public abstract class Weapon : MonoBehaviour
{
	public DataHandler connectedData;
	public float internalCooldown = 1f, maxRange = 2f;
	float sinceAttack = float.PositiveInfinity;

	void FixedUpdate()
	{
		sinceAttack += Time.fixedDeltaTime;
		if (!connectedData || connectedData.Dead || !connectedData.targetData || connectedData.distanceToTarget > maxRange || sinceAttack < internalCooldown) return;
		sinceAttack = 0f;
		Attack(connectedData.targetData.unit);
	}

	protected abstract void Attack(Unit target);
}

public class MeleeWeapon : Weapon
{
	public float curveForce = 1f;
	public bool canDealDamageOutSideOfSwing, isSwinging, setDirectionContinious;
	public UnityEvent swingAction;
	public Vector3 swingDirection;

	/// <summary>Hits the target's nearest rig: damage, the weapon's hit effects, spawns and explosions.</summary>
	protected override void Attack(Unit target)
	{
		Rigidbody rig = target.GetComponentsInChildren<Rigidbody>().OrderBy(r => Vector3.Distance(r.position, transform.position)).First();
		foreach (CollisionWeapon hit in GetComponentsInChildren<CollisionWeapon>())
			if (!(hit.ignoreTeamMates && target.Team == connectedData.team)) target.data.healthHandler.TakeDamage(hit.damage, transform.forward);
		foreach (CollisionWeaponEffect effect in GetComponentsInChildren<CollisionWeaponEffect>()) effect.DoEffect(rig.transform, new Collision());
		foreach (MeleeWeaponAddEffect add in GetComponentsInChildren<MeleeWeaponAddEffect>()) Effects.Apply(add.EffectPrefab, target);
		foreach (MeleeWeaponSpawn spawn in GetComponentsInChildren<MeleeWeaponSpawn>())
			if (spawn.objectToSpawn) Effects.SetTeam(Instantiate(spawn.objectToSpawn, spawn.pos == MeleeWeaponSpawn.Pos.Weapon ? transform.position : rig.position, transform.rotation), connectedData.team);
		foreach (SpawnObject spawn in GetComponentsInChildren<SpawnObject>())
			if (spawn.objectToSpawn) Effects.SetTeam(Instantiate(spawn.objectToSpawn, transform.position, transform.rotation), connectedData.team);
		foreach (Explosion explosion in GetComponentsInChildren<Explosion>()) explosion.Explode(connectedData.team);
	}
}

public class RangeWeapon : Weapon
{
	public enum SpawnRotation { TowardTarget, TowardEyeDirection }
	public GameObject objectToSpawn;
	public float charge = 30f, spread, randomPosition, projectileSpeedSpread, spawnDelay;
	public int numberOfObjects = 1, maxProjectilesPerFrane = 10;
	public bool randomCooldown;
	readonly List<Action> shootActions = new List<Action>();

	public RangeWeapon() { maxRange = 30f; internalCooldown = 2f; }

	public void AddShootAction(Action action) => shootActions.Add(action);

	/// <summary>Fires numberOfObjects copies of objectToSpawn at the target, each edited by the add-ons before it is launched.</summary>
	protected override void Attack(Unit target)
	{
		for (int i = 0; i < numberOfObjects; i++)
		{
			Vector3 aim = target.data.mainRig.position - transform.position;
			GameObject projectile = Instantiate(objectToSpawn, transform.position, Quaternion.LookRotation(aim));
			Effects.SetTeam(projectile, connectedData.team);
			TeamHolder holder = projectile.GetComponent<TeamHolder>();
			holder.target = target.data.mainRig.transform;
			UModLoader.ModLoader.Hook("EditProjectiles", projectile, projectile.GetComponent<ProjectileHit>(), connectedData.unit, LandfallUnitDatabase.GetDatabase());
			MoveTransform move = projectile.GetComponent<MoveTransform>();
			if (move) move.velocity.z += charge;
		}
		foreach (Action action in shootActions.ToList()) action();
	}
}

public class CollisionWeapon : MonoBehaviour
{
	public float damage = 30f, onImpactForce = 10f, impactMultiplier = 1f, selfDamageMultiplier, cooldown = 0.5f;
	public bool ignoreTeamMates;
}
public abstract class CollisionWeaponEffect : MonoBehaviour
{
	public abstract void DoEffect(Transform hitTransform, Collision collision);
}
public class MeleeWeaponAddEffect : MonoBehaviour { public UnitEffectBase EffectPrefab; }
public class MeleeWeaponSpawn : MonoBehaviour
{
	public enum Pos { Weapon, Target }
	public enum Rot { Null, Weapon }
	public GameObject objectToSpawn;
	public float cd;
	public Pos pos;
	public Rot rot;
}

/// <summary>Explodes once when it starts, or with each attack of the weapon it belongs to.</summary>
public class Explosion : MonoBehaviour
{
	public enum ForceDirection { Outwards, FromCenter, Up }
	public float radius = 3f, force = 100f, damage = 50f;
	public ForceDirection forceDirection;
	public bool ignoreTeamMates, onlyTeamMates;

	void Start()
	{
		if (GetComponentInParent<Weapon>() == null) Explode(Effects.TeamOf(gameObject));
	}

	public void Explode(Team? team)
	{
		foreach (Unit unit in Unit.all.Where(u => u && Vector3.Distance(u.transform.position, transform.position) <= radius).ToList())
		{
			if (ignoreTeamMates && unit.Team == team || onlyTeamMates && unit.Team != team) continue;
			unit.data.healthHandler.TakeDamage(damage, transform.forward);
			foreach (Rigidbody rig in unit.data.healthHandler.GetComponentsInChildren<Rigidbody>())
				rig.velocity += (forceDirection == ForceDirection.Up ? Vector3.up : (rig.position - transform.position).normalized) * force / rig.mass * 0.01f;
			foreach (AddObjectEffect add in GetComponents<AddObjectEffect>()) Effects.Apply(add.EffectPrefab, unit);
			foreach (ExplosionAddEffect add in GetComponents<ExplosionAddEffect>()) Effects.Apply(add.EffectPrefab, unit);
		}
	}
}
public class ExplosionAddEffect : MonoBehaviour { public UnitEffectBase EffectPrefab; }
public class AddObjectEffect : MonoBehaviour { public UnitEffectBase EffectPrefab; public bool OnlyOnce = true; }
public class AddUnitEffectToTarget : MonoBehaviour { public UnitEffectBase EffectPrefab; }
public class AddTargetableEffect : MonoBehaviour { public UnitEffectBase EffectPrefab; }
public class ProjectileHitAddEffectWithSize : MonoBehaviour { public UnitEffectBase EffectPrefab; public bool addToDead; }
public class LineEffect : MonoBehaviour { public float damageMultiplier = 1f; }
public class ChainLightning : MonoBehaviour { }
public class Compensation : MonoBehaviour { public float forwardCompensation = 1f, upwardsRangeCompensation = 1f, positionPredictionAmount = 1f, velocityPrediction = 1f; }
public class RaycastTrail : MonoBehaviour { public int ignoredFrames; public float radius = 0.5f; }
[Serializable] public class ObjectToSpawn { public GameObject objectToSpawn; public bool destroy; }
public class HitData { public Vector3 point; public Transform transform; }

public abstract class ProjectileSurfaceEffect : MonoBehaviour
{
	public abstract bool DoEffect(HitData hit, GameObject projectile);
}

public class ProjectileHit : MonoBehaviour
{
	public float damage = 50f, blockPoweredNeeded, deltaTime, lowMassCap, onlyCallHitEventsOnRigsLessThan;
	public ObjectToSpawn[] objectsToSpawn;
	public bool canHitOrgUnit, ignoreTeamMates, destroyOnHit = true, disableProjectileEvent, moveToHitPoint = true, stopOnMapHit, stopAditionalHitsOnArmor;
	public UnityEvent hitEvents;
}

/// <summary>
/// Moves the projectile each physics step; when it reaches a collider of another team's object,
/// that object's surface effects run first (one returning true lets it pass), else it hits.
/// </summary>
public class MoveTransform : MonoBehaviour
{
	public Vector3 velocity, selfImpulse, worldImpulse;
	public float gravity = 9.81f, drag, randomVelocitySpread;
	readonly HashSet<GameObject> passed = new HashSet<GameObject>();
	bool launched;

	void FixedUpdate()
	{
		if (!launched)
		{
			launched = true;
			velocity = transform.rotation * (velocity + selfImpulse) + worldImpulse;
		}
		velocity += Vector3.down * gravity * Time.fixedDeltaTime;
		velocity /= 1f + drag * Time.fixedDeltaTime;
		Vector3 from = transform.position, to = from + velocity * Time.fixedDeltaTime;
		transform.position = to;
		Team? team = Effects.TeamOf(gameObject);
		foreach (Collider c in Physics.OverlapSphere(to, Vector3.Distance(from, to) + Physics.Reach, ~0))
		{
			Team? other = Effects.TeamOf(c.gameObject);
			if (!c.enabled || c.transform.root == transform.root || passed.Contains(c.gameObject) || other == team || other == null) continue;
			Vector3 d = to - from, p = c.transform.position - from;
			float t = d.magnitude < 1e-6f ? 0f : Mathf.Clamp01(Vector3.Dot(p, d) / Vector3.Dot(d, d));
			if (Vector3.Distance(from + d * t, c.transform.position) > Physics.Reach) continue;
			passed.Add(c.gameObject);
			var hit = new HitData { point = c.transform.position, transform = c.transform };
			if (c.GetComponents<ProjectileSurfaceEffect>().Any(e => e.DoEffect(hit, gameObject))) continue;
			Hit(hit, Effects.UnitOf(c), team);
			if (destroyed || GetComponentsInChildren<ProjectileHit>().Any(h => h.destroyOnHit)) { Destroy(gameObject); return; }
		}
	}

	void Hit(HitData hit, Unit unit, Team? team)
	{
		foreach (ProjectileHit projectileHit in GetComponentsInChildren<ProjectileHit>())
		{
			if (unit) unit.data.healthHandler.TakeDamage(projectileHit.damage, transform.forward);
			foreach (ObjectToSpawn spawn in projectileHit.objectsToSpawn ?? new ObjectToSpawn[0])
				if (spawn.objectToSpawn) Effects.SetTeam(Instantiate(spawn.objectToSpawn, hit.point, transform.rotation), team);
		}
		if (unit)
		{
			foreach (AddTargetableEffect add in GetComponentsInChildren<AddTargetableEffect>()) Effects.Apply(add.EffectPrefab, unit);
			foreach (ProjectileHitAddEffectWithSize add in GetComponentsInChildren<ProjectileHitAddEffectWithSize>()) Effects.Apply(add.EffectPrefab, unit, add.addToDead);
		}
		foreach (UModLoader.USpawner spawner in GetComponentsInChildren<UModLoader.USpawner>())
			if (spawner.u_triggerType == UModLoader.USpawner.TriggerType.OnHit) spawner.Trigger();
	}
}

public class RemoveAfterSeconds : MonoBehaviour
{
	public float seconds = 5f;
	float counter;
	void Update()
	{
		counter += Time.deltaTime;
		if (counter >= seconds) Destroy(gameObject);
	}
}

public class KillAfterSeconds : MonoBehaviour
{
	public float seconds = 5f;
	public bool destroyRoot;
	float counter;
	void Update()
	{
		counter += Time.deltaTime;
		if (counter < seconds || !enabled) return;
		enabled = false;
		transform.root.GetComponent<Unit>()?.data.healthHandler.Die();
		if (destroyRoot) Destroy(transform.root.gameObject);
	}
}
