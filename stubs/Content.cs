/*
 * Part of the game's stand-in: builds the game's content, and the add-on's placeholder bundle, from
 * their plain text form. Each line is "category/name: tokens | child name: tokens | ...", where a
 * token names a component to add ("Explosion"), sets one of its fields ("Explosion.radius=5",
 * "RangeWeapon.objectToSpawn=->projectiles/Arrow"), sets the object's layer, local position or
 * renderer colour ("layer=14", "pos=0,1,0", "tint=1,0.8,0.2"), or stands for a kit ("@melee")
 * that a line "kit name: tokens" defines. "blueprint name: field=value ..." makes a unit
 * blueprint. Every object built here is a prefab: it stays out of the scene.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Landfall.TABS;
using UnityEngine;

static class Content
{
	static readonly Dictionary<string, Type> types = typeof(Content).Assembly.GetTypes()
		.Where(t => t.DeclaringType == null && typeof(Component).IsAssignableFrom(t)).GroupBy(t => t.Name).ToDictionary(g => g.Key, g => g.First());

	public static Dictionary<string, Dictionary<string, object>> Build()
	{
		using (var reader = new StreamReader(typeof(Content).Assembly.GetManifestResourceStream("content.txt")))
			return Parse(reader.ReadToEnd());
	}

	public static Dictionary<string, Dictionary<string, object>> Parse(string text)
	{
		var content = new Dictionary<string, Dictionary<string, object>>();
		var kits = new Dictionary<string, string[]>();
		var references = new List<(object on, FieldInfo field, string value)>();
		foreach (string raw in text.Split('\n'))
		{
			string line = raw.Trim();
			int colon = line.IndexOf(':');
			if (line.Length == 0 || line.StartsWith("#") || colon < 0) continue;
			string key = line.Substring(0, colon).Trim();
			string[] segments = line.Substring(colon + 1).Split('|');
			if (key.StartsWith("kit "))
			{
				kits[key.Substring(4)] = Tokens(segments[0], kits);
				continue;
			}
			if (key.StartsWith("blueprint "))
			{
				string name = key.Substring(10);
				var blueprint = new UnitBlueprint();
				blueprint.Entity.Name = name;
				blueprint.Entity.SpriteIcon = new Sprite { name = name + " icon" };
				blueprint.footRef = name + " foot";
				blueprint.vocalRef = name + " voice";
				blueprint.deathRef = name + " death";
				references.Add((blueprint, typeof(UnitBlueprint).GetField("UnitBase"), "->bases/Humanoid"));
				foreach (string token in Tokens(segments[0], kits)) Set(blueprint, token, references);
				Category(content, "blueprints")[name] = blueprint;
				continue;
			}
			int slash = key.IndexOf('/');
			var root = new GameObject(key.Substring(key.LastIndexOf('/') + 1)) { isPrefab = true };
			Fill(root, Tokens(segments[0], kits), references);
			foreach (string segment in segments.Skip(1))
			{
				int c = segment.IndexOf(':');
				var child = new GameObject(segment.Substring(0, c).Trim());
				child.transform.parent = root.transform;
				Fill(child, Tokens(segment.Substring(c + 1), kits), references);
			}
			Category(content, key.Substring(0, slash))[key.Substring(slash + 1)] = root;
		}
		foreach (var (on, field, value) in references)
		{
			string path = value.Substring(2);
			object asset = content[path.Substring(0, path.IndexOf('/'))][path.Substring(path.IndexOf('/') + 1)];
			field.SetValue(on, field.FieldType.IsArray ? MakeArray(field.FieldType, asset) : asset);
		}
		return content;
	}

	static Array MakeArray(Type type, object item)
	{
		Array array = Array.CreateInstance(type.GetElementType(), 1);
		array.SetValue(item, 0);
		return array;
	}

	static Dictionary<string, object> Category(Dictionary<string, Dictionary<string, object>> content, string name) =>
		content.TryGetValue(name, out var category) ? category : content[name] = new Dictionary<string, object>();

	static string[] Tokens(string text, Dictionary<string, string[]> kits) => text.Split(new[] { ' ', '\t', '\r' }, StringSplitOptions.RemoveEmptyEntries)
		.SelectMany(t => t.StartsWith("@") ? kits[t.Substring(1)] : new[] { t }).ToArray();

	static float[] Numbers(string text) => text.Split(',').Select(n => float.Parse(n, CultureInfo.InvariantCulture)).ToArray();

	static void Fill(GameObject obj, string[] tokens, List<(object, FieldInfo, string)> references)
	{
		foreach (string token in tokens)
		{
			int eq = token.IndexOf('=');
			string name = eq < 0 ? token : token.Substring(0, eq), value = eq < 0 ? null : token.Substring(eq + 1);
			if (name == "layer") obj.layer = int.Parse(value);
			else if (name == "pos") { float[] v = Numbers(value); obj.transform.localPosition = new Vector3(v[0], v[1], v[2]); }
			else if (name == "tint")
			{
				float[] v = Numbers(value);
				foreach (Renderer r in obj.GetComponents<Renderer>()) r.sharedMaterial = new Material(Shader.Find("Standard")) { color = new Color(v[0], v[1], v[2]) };
			}
			else
			{
				string[] parts = name.Split('.');
				Type type = types[parts[0]];
				Component component = obj.components.FirstOrDefault(c => c.GetType() == type) ?? obj.AddComponent(type);
				if (value != null) Set(component, parts[1] + "=" + value, references);
			}
		}
	}

	static void Set(object on, string token, List<(object, FieldInfo, string)> references)
	{
		int eq = token.IndexOf('=');
		FieldInfo field = on.GetType().GetField(token.Substring(0, eq));
		string value = token.Substring(eq + 1);
		Type t = field.FieldType;
		if (value.StartsWith("->")) references.Add((on, field, value));
		else if (t.IsEnum) field.SetValue(on, Enum.Parse(t, value));
		else if (t == typeof(string)) field.SetValue(on, value);
		else field.SetValue(on, Convert.ChangeType(value, t, CultureInfo.InvariantCulture));
	}
}
