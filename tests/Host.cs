// Loads the add-on once, as the loader does, and spawns units as the game does.
using System;
using System.Collections.Generic;
using System.IO;
using Landfall.TABS;
using UModLoader;
using UnityEngine;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Host
{
	static readonly Lazy<object> manager = new Lazy<object>(() =>
	{
		Directory.SetCurrentDirectory(AppContext.BaseDirectory);
		return ModLoader.Load(typeof(UMods.UManager).Assembly);
	});

	public static object Manager => manager.Value;

	public static Dictionary<string, Dictionary<string, object>> Mod
	{
		get { _ = Manager; return ULoader.MDic["Mythology"]; }
	}

	public static UnitBlueprint Blueprint(string name) => (UnitBlueprint)Mod["blueprints"][name];

	/// <summary>A fresh scene with the named unit for Red at the origin.</summary>
	public static Unit Spawn(string name, int seed = 1)
	{
		_ = Manager;
		Simulation.Clear();
		UnityEngine.Random.InitState(seed);
		return Blueprint(name).Spawn(Vector3.zero, Team.Red);
	}

	public static Unit Enemy(string vanilla, float distance) =>
		((UnitBlueprint)ULoader.VDic["blueprints"][vanilla]).Spawn(new Vector3(0f, 0f, distance), Team.Blue);

	public static T Pooled<T>(string name) => UPool.MyPool.GetObject(name).GetComponent<T>();
}
