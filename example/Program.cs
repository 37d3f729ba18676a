// Does the host's part: loads the add-on through the loader stand-in; with no argument it lists the
// add-on's factions, with unit names it prints their blueprints, spawns the first (red, at the
// origin) facing the second (blue, 10 m away; a Hoplite when there is none), shows what the add-on
// made of them, and runs their battle for 10 s of game time.
using System;
using System.IO;
using System.Linq;
using Landfall.TABS;
using UModLoader;
using UnityEngine;

// Works through the two stores the loader fills: MDic holds the add-on's own content under its
// assembly name and then a category such as "factions" or "blueprints", and VDic holds the game's
// content by category. The add-on is loaded first, and only then is its entry read. A run either
// lists factions and exits, or checks every name, prints each blueprint, builds a fight and
// advances it second by second. Changing directory first makes relative paths resolve against the
// folder holding the executable.
Directory.SetCurrentDirectory(AppContext.BaseDirectory);
ModLoader.Load(typeof(UMods.UManager).Assembly);
var mod = ULoader.MDic[typeof(UMods.UManager).Assembly.GetName().Name];

if (args.Length == 0)
{
	foreach (Faction faction in mod["factions"].Values.Cast<Faction>())
	{
		Console.WriteLine(faction.Entity.Name + (faction.m_displayFaction ? "" : " (hidden)"));
		foreach (UnitBlueprint unit in faction.Units) Console.WriteLine($"  {unit.Entity.Name,-20} cost {unit.UnitCost}");
	}
	return 0;
}

// The add-on's blueprint wins when both stores have the name; null comes back when neither has it.
UnitBlueprint Find(string name) =>
	(UnitBlueprint)(mod["blueprints"].TryGetValue(name, out object own) ? own : ULoader.VDic["blueprints"].TryGetValue(name, out object game) ? game : null);
// A null array prints "none", while an empty one prints an empty string.
string Names(GameObject[] list) => list == null ? "none" : string.Join(", ", list.Select(o => o.name));

foreach (string name in args)
{
	UnitBlueprint bp = Find(name);
	if (bp == null)
	{
		Console.Error.WriteLine($"unknown unit: {name}");
		// Exit code 1 comes before anything spawns, so one bad name stops the whole run.
		return 1;
	}
	Console.WriteLine($"{name}: health {bp.health}, cost {bp.UnitCost}, speed {bp.movementSpeedMuiltiplier}, size {bp.sizeMultiplier}, base {bp.UnitBase?.name}");
	Console.WriteLine($"  weapons: right {bp.RightWeapon?.name ?? "none"}, left {bp.LeftWeapon?.name ?? "none"}");
	Console.WriteLine($"  props: {Names(bp.m_props)}");
	Console.WriteLine($"  moves: {Names(bp.objectsToSpawnAsChildren)}");
	Console.WriteLine($"  riders: {(bp.Riders == null ? "none" : string.Join(", ", bp.Riders.Select(r => r.Entity.Name)))}");
}

Unit red = Find(args[0]).Spawn(Vector3.zero, Team.Red);
Unit blue = Find(args.Length > 1 ? args[1] : "Hoplite").Spawn(new Vector3(0f, 0f, 10f), Team.Blue);
foreach (Unit unit in new[] { red, blue })
{
	Console.WriteLine($"spawned {unit.name} ({unit.Team}): health {unit.data.health}, scale {unit.transform.localScale.x}");
	// Unity's implicit bool on the held object drops empty hands from the list.
	foreach (var (hand, held) in new[] { ("right", unit.holdingHandler.rightObject), ("left", unit.holdingHandler.leftObject) }.Where(h => h.Item2))
	{
		var melee = held.GetComponent<MeleeWeapon>();
		var range = held.GetComponent<RangeWeapon>();
		var hit = held.GetComponentInChildren<CollisionWeapon>();
		Console.WriteLine($"  {hand} {held.name}:" + (melee ? $" melee cooldown {melee.internalCooldown} range {melee.maxRange}," : "")
			+ (range ? $" fires {range.numberOfObjects} x {range.objectToSpawn?.name} cooldown {range.internalCooldown} range {range.maxRange}," : "")
			+ (hit ? $" damage {hit.damage}," : "") + $" scale {held.transform.localScale.x}");
	}
	foreach (Transform child in Enumerable.Range(0, unit.transform.childCount).Select(unit.transform.GetChild))
	{
		var wings = child.GetComponent<Wings>();
		// Parts with a Rigidbody and the held weapons are skipped, so only the other children are
		// listed.
		if (child.GetComponent<Rigidbody>() || child.gameObject == unit.holdingHandler.rightObject || child.gameObject == unit.holdingHandler.leftObject) continue;
		var renderer = child.GetComponentInChildren<Renderer>();
		// An empty curve makes FirstOrDefault return a default keyframe, which prints 0/0.
		Console.WriteLine($"  {(child.GetComponent<CharacterItem>() ? "prop" : "part")} {child.name}" + (wings ? $": wings curve key {wings.flightCurve.keys.FirstOrDefault().time}/{wings.flightCurve.keys.FirstOrDefault().value}" : "")
			+ (child.GetComponent<CharacterItem>() && renderer ? $": {renderer.sharedMaterial.color}" : ""));
	}
	foreach (Rigidbody rig in unit.data.healthHandler.GetComponent<RigidbodyHolder>().AllRigs)
		foreach (Transform added in Enumerable.Range(0, rig.transform.childCount).Select(rig.transform.GetChild))
			Console.WriteLine($"  on {rig.name}: {string.Join(", ", added.GetComponentsInChildren<Transform>().Skip(1).Select(t => t.name).Prepend(added.name))}");
	var own = unit.GetComponentsInChildren<MonoBehaviour>().Where(b => b.GetType().Assembly == typeof(UMods.UManager).Assembly);
	// Three components of one type print as "Name x3".
	Console.WriteLine($"  add-on components: {string.Join(", ", own.GroupBy(b => b.GetType().Name).Select(g => g.Count() > 1 ? $"{g.Key} x{g.Count()}" : g.Key))}");
}

// Health is clamped at 0 for display, so overkill damage never shows as a negative number.
string State(Unit unit) => $"{unit.name} {Math.Max(0f, unit.data.health):0}/{unit.data.maxHealth:0}" + (unit.data.Dead ? " dead" : "")
	+ $" [{string.Join(", ", unit.GetComponentsInChildren<UnitEffectBase>().Select(e => e.GetType().Name))}]";
for (int second = 1; second <= 10; second++)
{
	Simulation.Run(1f);
	Console.WriteLine($"t={second,2}s  {State(red)}  |  {State(blue)}");
}
// Counts every living Unit in the scene, including any that were not among the two spawned.
var left = UnityEngine.Object.FindObjectsOfType<Unit>().Where(u => !u.data.Dead);
Console.WriteLine("left: " + string.Join(", ", left.Select(u => $"{u.name} ({u.Team})")));
return 0;
