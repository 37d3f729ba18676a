// Does the host's part: loads the add-on through the loader stand-in, then lists its factions or
// prints the blueprints of the units named as arguments.
using System;
using System.IO;
using System.Linq;
using Landfall.TABS;
using UModLoader;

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

foreach (string name in args)
{
	if (!mod["blueprints"].TryGetValue(name, out object found))
	{
		Console.Error.WriteLine($"unknown unit: {name}");
		return 1;
	}
	var bp = (UnitBlueprint)found;
	string Names(UnityEngine.GameObject[] list) => list == null ? "none" : string.Join(", ", list.Select(o => o.name));
	Console.WriteLine($"{name}: health {bp.health}, cost {bp.UnitCost}, speed {bp.movementSpeedMuiltiplier}, size {bp.sizeMultiplier}, base {bp.UnitBase?.name}");
	Console.WriteLine($"  weapons: right {bp.RightWeapon?.name ?? "none"}, left {bp.LeftWeapon?.name ?? "none"}");
	Console.WriteLine($"  props: {Names(bp.m_props)}");
	Console.WriteLine($"  moves: {Names(bp.objectsToSpawnAsChildren)}");
	Console.WriteLine($"  riders: {(bp.Riders == null ? "none" : string.Join(", ", bp.Riders.Select(r => r.Entity.Name)))}");
}
return 0;
