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

	/// <summary>A fresh scene, with Random seeded so that it repeats.</summary>
	public static void Clear()
	{
		_ = Manager;
		Simulation.Clear();
		UnityEngine.Random.InitState(1);
	}

	/// <summary>A fresh scene with the named unit for Red at the origin.</summary>
	public static Unit Spawn(string name)
	{
		Clear();
		return Blueprint(name).Spawn(Vector3.zero, Team.Red);
	}

	public static Unit Enemy(string vanilla, float distance) =>
		((UnitBlueprint)ULoader.VDic["blueprints"][vanilla]).Spawn(new Vector3(0f, 0f, distance), Team.Blue);

	public static T Pooled<T>(string name) => UPool.MyPool.GetObject(name).GetComponent<T>();

	/// <summary>Applies a pooled effect as the game applies an effect prefab.</summary>
	public static void Apply(string pooled, Unit unit) => Effects.Apply(Pooled<UnitEffectBase>(pooled), unit);

	/// <summary>Seeds Random so that the roll an effect makes after its earlier draws passes the test.</summary>
	public static void SeedWhere(Func<float> roll, Func<float, bool> wanted)
	{
		for (int seed = 1; ; seed++)
		{
			UnityEngine.Random.InitState(seed);
			if (!wanted(roll())) continue;
			UnityEngine.Random.InitState(seed);
			return;
		}
	}

	/// <summary>The draws of an effect's DoEffect (its six tuning rolls), then its pushes, then its roll from 0 to 100.</summary>
	public static float Roll(int pushes)
	{
		for (int i = 0; i < 6; i++) UnityEngine.Random.Range(0f, 1f);
		for (int i = 0; i < pushes; i++) _ = UnityEngine.Random.insideUnitSphere;
		return UnityEngine.Random.Range(0f, 100f);
	}
}
