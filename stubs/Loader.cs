/*
 * Stand-in for the mod loader (UModLoader) and its asset-bundle helper PinaCollada, which these
 * machines lack. Plain own code written from what the add-on calls: the loader's dictionaries,
 * loading an add-on's UMods.UManager and handing it the game's moments, factions and units made
 * for an add-on, the object pool, USpawner, and a bundle read from the placeholder's plain text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using Landfall.TABS;
using UnityEngine;

namespace UModLoader
{
	public static class ULoader
	{
		/// <summary>The game's content: category, then name, then asset.</summary>
		public static Dictionary<string, Dictionary<string, object>> VDic => LandfallUnitDatabase.GetDatabase().content;
		/// <summary>Each add-on's own: assembly name, then "factions" or "blueprints", then name.</summary>
		public static readonly Dictionary<string, Dictionary<string, Dictionary<string, object>>> MDic = new Dictionary<string, Dictionary<string, Dictionary<string, object>>>();

		internal static Dictionary<string, Dictionary<string, object>> Mod(string assembly)
		{
			if (!MDic.TryGetValue(assembly, out var mod))
				MDic[assembly] = mod = new Dictionary<string, Dictionary<string, object>> { ["factions"] = new Dictionary<string, object>(), ["blueprints"] = new Dictionary<string, object>() };
			return mod;
		}
	}

	public static class UFunctions
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string AssemName() => Assembly.GetCallingAssembly().GetName().Name;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static string ModNamify(string name) => Namify(Assembly.GetCallingAssembly().GetName().Name, name);

		internal static string Namify(string assembly, string name) => assembly + ":" + name;

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static Faction CreateFaction(string name, UnitBlueprint[] units, Sprite icon)
		{
			var faction = new Faction { Entity = new DatabaseEntity { Name = name, SpriteIcon = icon } };
			if (units != null) faction.Units.AddRange(units);
			ULoader.Mod(Assembly.GetCallingAssembly().GetName().Name)["factions"][name] = faction;
			return faction;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public static UnitBlueprint CreateUnit(string name, UnitBlueprint baseBlueprint, Faction faction)
		{
			string assembly = Assembly.GetCallingAssembly().GetName().Name;
			UnitBlueprint unit = baseBlueprint.Copy(name);
			unit.Entity.UModName = Namify(assembly, name);
			faction.Units.Add(unit);
			ULoader.Mod(assembly)["blueprints"][name] = unit;
			return unit;
		}
	}

	public class UPool
	{
		public static readonly UPool MyPool = new UPool();
		readonly Dictionary<string, GameObject> objects = new Dictionary<string, GameObject>();

		/// <summary>Stores obj, or a copy of it; what the pool holds stays out of the scene, as a prefab.</summary>
		public GameObject AddObject(string name, GameObject obj, bool copy, HideFlags hideFlags)
		{
			GameObject stored = copy ? UnityEngine.Object.Instantiate(obj) : obj;
			stored.isPrefab = true;
			stored.hideFlags = hideFlags;
			return objects[name] = stored;
		}

		public GameObject GetObject(string name) => objects[name];
	}

	/// <summary>Spawns its units for its team at its position when its trigger comes.</summary>
	public class USpawner : MonoBehaviour
	{
		public enum TriggerType { OnStart, OnHit, Death }
		public UnitBlueprint[] unitsToSpawn;
		public int u_numOfObjects = 1;
		public float u_startDelay, u_cd;
		public TriggerType u_triggerType;

		void Start()
		{
			if (u_triggerType == TriggerType.OnStart) Trigger();
		}

		void OnDestroy()
		{
			if (u_triggerType == TriggerType.Death) Trigger();
		}

		public void Trigger()
		{
			Vector3 position = transform.position;
			Team team = GetComponentInParent<TeamHolder>()?.team ?? Team.Red;
			for (int i = 0; i < u_numOfObjects; i++)
				foreach (UnitBlueprint blueprint in unitsToSpawn)
					Simulation.After(u_startDelay + i * u_cd, () => blueprint.Spawn(position, team));
		}
	}

	/// <summary>The loader's part: loads an add-on and hands its UMods.UManager the game's moments.</summary>
	public static class ModLoader
	{
		static readonly List<object> managers = new List<object>();

		public static object Load(Assembly addOn)
		{
			LandfallUnitDatabase db = LandfallUnitDatabase.GetDatabase();
			object manager = Activator.CreateInstance(addOn.GetType("UMods.UManager"));
			managers.Add(manager);
			Call(manager, "Init", db);
			Call(manager, "InitDelayed", db);
			Dictionary<string, Dictionary<string, object>> mod = ULoader.Mod(addOn.GetName().Name);
			foreach (UnitBlueprint blueprint in mod["blueprints"].Values.Cast<UnitBlueprint>().ToList())
				Call(manager, "EditBlueprint", blueprint, mod, db);
			return manager;
		}

		/// <summary>Calls a spawn or battle hook on every loaded add-on that has it.</summary>
		public static void Hook(string method, params object[] args)
		{
			foreach (object manager in managers) Call(manager, method, args);
		}

		static void Call(object manager, string method, params object[] args)
		{
			MethodInfo m = manager.GetType().GetMethod(method);
			if (m == null) return;
			try { m.Invoke(manager, args); }
			catch (TargetInvocationException e) { throw e.InnerException; }
		}
	}
}

/// <summary>The loader's asset-bundle helper.</summary>
public static class PinaCollada
{
	static Dictionary<string, object> bundle = new Dictionary<string, object>();

	/// <summary>Reads the add-on's bundle, here a placeholder in the content's plain text form.</summary>
	public static void load_assets_bytes(byte[] bytes)
	{
		bundle = Content.Parse(System.Text.Encoding.UTF8.GetString(bytes))
			.SelectMany(category => category.Value.Select(asset => (path: category.Key + "/" + asset.Key, asset.Value)))
			.ToDictionary(asset => asset.path, asset => asset.Value);
	}

	/// <summary>Puts a copy of the bundle object under obj at the given path, scale, rotation and offset.</summary>
	public static GameObject SetBundleObject(this GameObject obj, string path, float scale, Vector3? rotation, Vector3? offset, string name)
	{
		Transform parent = obj.transform;
		string[] parts = name.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
		foreach (string part in parts.Take(parts.Length - 1))
		{
			Transform next = parent.children.FirstOrDefault(c => c.name == part);
			if (next == null)
			{
				next = new GameObject(part).transform;
				next.parent = parent;
				next.localPosition = Vector3.zero;
			}
			parent = next;
		}
		GameObject copy = UnityEngine.Object.Instantiate((GameObject)bundle[path]);
		copy.name = parts.Last();
		copy.transform.parent = parent;
		copy.transform.localScale = Vector3.one * scale;
		copy.transform.localRotation = Quaternion.Euler(rotation ?? Vector3.zero);
		copy.transform.localPosition = offset ?? Vector3.zero;
		return copy;
	}

	public static GameObject SetBundleObjecToBone(this GameObject obj, string path, float scale, Vector3? rotation, Vector3? offset, string name) =>
		SetBundleObject(obj, path, scale, rotation, offset, name);

	public static Transform FindChildRecursive(this Transform transform, string name) =>
		transform.Walk().Skip(1).FirstOrDefault(t => t.name == name);

	public static void SetHideFlags(this GameObject obj, HideFlags hideFlags) => obj.hideFlags = hideFlags;
}
