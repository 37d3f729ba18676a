/*
 * Stand-in for the Unity engine (UnityEngine), part two: the maths, plain physics, and the
 * renderers, lights, particles and other parts that here only hold data.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 one => new Vector3(1, 1, 1);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 down => new Vector3(0, -1, 0);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public static Vector3 right => new Vector3(1, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);
		public Vector3 normalized => magnitude < 1e-6f ? zero : this / magnitude;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 operator *(float d, Vector3 a) => a * d;
		public static Vector3 operator /(Vector3 a, float d) => new Vector3(a.x / d, a.y / d, a.z / d);
		public static bool operator ==(Vector3 a, Vector3 b) => (a - b).magnitude < 1e-5f;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);
		public override bool Equals(object o) => o is Vector3 v && this == v;
		public override int GetHashCode() => x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode();
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
		public static float Angle(Vector3 from, Vector3 to)
		{
			float d = from.magnitude * to.magnitude;
			return d < 1e-6f ? 0f : (float)(Math.Acos(Mathf.Clamp(Dot(from, to) / d, -1f, 1f)) * 180.0 / Math.PI);
		}
		public override string ToString() => $"({x:0.##}, {y:0.##}, {z:0.##})";
	}

	public struct Quaternion
	{
		public float x, y, z, w;
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		static Quaternion Axis(Vector3 axis, float degrees)
		{
			double h = degrees * Math.PI / 360.0;
			float s = (float)Math.Sin(h);
			return new Quaternion(axis.x * s, axis.y * s, axis.z * s, (float)Math.Cos(h));
		}
		/// <summary>Unity's order: z, then x, then y.</summary>
		public static Quaternion Euler(float x, float y, float z) => Axis(Vector3.up, y) * Axis(Vector3.right, x) * Axis(Vector3.forward, z);
		public static Quaternion Euler(Vector3 e) => Euler(e.x, e.y, e.z);
		public static Quaternion Inverse(Quaternion q) => new Quaternion(-q.x, -q.y, -q.z, q.w);
		public static Quaternion LookRotation(Vector3 forward)
		{
			Vector3 f = forward.normalized;
			if (f == Vector3.zero) return identity;
			float yaw = (float)(Math.Atan2(f.x, f.z) * 180.0 / Math.PI);
			float pitch = (float)(-Math.Asin(Mathf.Clamp(f.y, -1f, 1f)) * 180.0 / Math.PI);
			return Euler(pitch, yaw, 0f);
		}
		public static Quaternion Lerp(Quaternion a, Quaternion b, float t)
		{
			t = Mathf.Clamp01(t);
			if (a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w < 0) b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
			var q = new Quaternion(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t, a.w + (b.w - a.w) * t);
			float n = (float)Math.Sqrt(q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w);
			return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
		}
		public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
			a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
			a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
			a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
			a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3(q.x, q.y, q.z);
			return u * (2f * Vector3.Dot(u, v)) + v * (q.w * q.w - Vector3.Dot(u, u)) + Vector3.Cross(u, v) * (2f * q.w);
		}
	}

	public static class Mathf
	{
		public static float Clamp(float v, float min, float max) => v < min ? min : v > max ? max : v;
		public static float Clamp01(float v) => Clamp(v, 0f, 1f);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) => random = new System.Random(seed);
		/// <summary>
		/// Draws from [0, 1) here, so 1 never comes out and the float Range never reaches max,
		/// unlike Unity, whose value and float Range include both ends.
		/// </summary>
		public static float value => (float)random.NextDouble();
		public static float Range(float min, float max) => min + (max - min) * value;
		public static int Range(int min, int max) => max <= min ? min : random.Next(min, max);
		public static Vector3 insideUnitSphere
		{
			get
			{
				Vector3 v;
				do v = new Vector3(Range(-1f, 1f), Range(-1f, 1f), Range(-1f, 1f)); while (v.magnitude > 1f);
				return v;
			}
		}
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		public override string ToString() => $"RGBA({r:0.###}, {g:0.###}, {b:0.###}, {a:0.###})";
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public struct Keyframe
	{
		public float time, value;
		public Keyframe(float time, float value) { this.time = time; this.value = value; }
	}

	public class AnimationCurve
	{
		public Keyframe[] keys;
		bool smooth;
		public AnimationCurve() : this(new Keyframe[0]) { }
		public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
		public static AnimationCurve EaseInOut(float timeStart, float valueStart, float timeEnd, float valueEnd) =>
			new AnimationCurve(new Keyframe(timeStart, valueStart), new Keyframe(timeEnd, valueEnd)) { smooth = true };
		public static AnimationCurve Constant(float timeStart, float timeEnd, float value) =>
			new AnimationCurve(new Keyframe(timeStart, value), new Keyframe(timeEnd, value));
		/// <summary>Holds the end values outside the keys and runs straight (or eased) between them.</summary>
		public float Evaluate(float time)
		{
			if (keys.Length == 0) return 0f;
			if (time <= keys[0].time) return keys[0].value;
			for (int i = 1; i < keys.Length; i++)
			{
				if (time > keys[i].time) continue;
				float t = (time - keys[i - 1].time) / (keys[i].time - keys[i - 1].time);
				if (smooth) t = t * t * (3f - 2f * t);
				return keys[i - 1].value + (keys[i].value - keys[i - 1].value) * t;
			}
			return keys[keys.Length - 1].value;
		}
	}

	public class Gradient
	{
		public Color color = Color.white;
		/// <summary>
		/// Gives the one colour for every time, unlike Unity, which blends between the gradient's
		/// colour and alpha keys.
		/// </summary>
		public Color Evaluate(float time) => color;
	}

	public class Shader : Object
	{
		/// <summary>
		/// Always hands back a new shader with the asked name, unlike Unity, which gives null when
		/// no shader of that name is found.
		/// </summary>
		public static Shader Find(string name) => new Shader { name = name };
	}

	public class Material : Object
	{
		/// <summary>
		/// A plain field here, so setting it leaves properties untouched and SetColor on other
		/// names never changes it, whereas in Unity color reads and writes the _Color property
		/// itself.
		/// </summary>
		public Color color = Color.white;
		public Shader shader;
		public int renderQueue;
		public readonly Dictionary<string, object> properties = new Dictionary<string, object>();
		public readonly HashSet<string> keywords = new HashSet<string>();
		public Material(Shader shader) { this.shader = shader; name = shader?.name; }
		public Material(Material source) : this(source.shader)
		{
			color = source.color;
			renderQueue = source.renderQueue;
			foreach (var p in source.properties) properties[p.Key] = p.Value;
			keywords.UnionWith(source.keywords);
		}
		public void SetColor(string property, Color value) { properties[property] = value; if (property == "_Color") color = value; }
		public void SetFloat(string property, float value) => properties[property] = value;
		public void SetInt(string property, int value) => properties[property] = value;
		public void EnableKeyword(string keyword) => keywords.Add(keyword);
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material sharedMaterial = new Material((Shader)null);
		public Material[] sharedMaterials;
		bool own;
		public bool receiveShadows = true;
		public Rendering.ShadowCastingMode shadowCastingMode;
		public bool allowOcclusionWhenDynamic;
		public MotionVectorGenerationMode motionVectorGenerationMode;
		public int rendererPriority;
		public Rendering.LightProbeUsage lightProbeUsage;
		/// <summary>Gives the renderer its own copy on first read, as Unity does.</summary>
		public Material material
		{
			get { Own(); return sharedMaterial; }
			set { sharedMaterial = value; sharedMaterials = new[] { value }; own = true; }
		}
		public Material[] materials
		{
			get { Own(); return sharedMaterials; }
			set { sharedMaterials = value; sharedMaterial = value.FirstOrDefault(); own = true; }
		}
		void Own()
		{
			if (own) return;
			own = true;
			if (sharedMaterials == null || sharedMaterials.Length == 0) sharedMaterials = new[] { sharedMaterial };
			sharedMaterials = sharedMaterials.Select(m => new Material(m)).ToArray();
			sharedMaterial = sharedMaterials[0];
		}
	}
	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }
	public class ParticleSystemRenderer : Renderer { }
	public class LineRenderer : Renderer { public Color startColor, endColor; }
	public class TrailRenderer : Renderer
	{
		public bool autodestruct, emitting;
		public float time, startWidth, endWidth, minVertexDistance, shadowBias;
		public Color startColor, endColor;
		public LineAlignment alignment;
	}

	public class Light : Behaviour
	{
		public LightType type;
		public float range, colorTemperature, intensity;
		public Color color;
		public bool useColorTemperature;
	}

	public class ParticleSystem : Component
	{
		/// <summary>How often Play ran; nothing is drawn.</summary>
		public int plays;
		public void Play(bool withChildren = true) => plays++;
	}

	public class Animator : Behaviour { public float speed = 1f; }
	public class AssetBundle : Object { }
	public class Sprite : Object { }

	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity, inertiaTensor;
		public float mass = 1f;
		public bool useGravity = true, isKinematic;
		public Vector3 position { get => transform.position; set => transform.position = value; }
		/// <summary>
		/// Only velocity changes, at once, and position is ignored, so no spin arises; Unity
		/// instead applies the force at the next physics step and adds angular velocity when
		/// position lies off the centre of mass.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Impulse) velocity += force / mass;
			else if (mode == ForceMode.VelocityChange) velocity += force;
			else if (mode == ForceMode.Force) velocity += force * Time.fixedDeltaTime / mass;
			else velocity += force * Time.fixedDeltaTime;
		}
	}

	public class Collider : Component
	{
		public bool enabled = true, isTrigger;
		internal readonly HashSet<Collider> touching = new HashSet<Collider>();
		public Rigidbody attachedRigidbody => GetComponentInParent<Rigidbody>();
	}
	public class BoxCollider : Collider { }
	public class SphereCollider : Collider { }
	public class CapsuleCollider : Collider { }
	public class MeshCollider : Collider { }

	public class Collision { }

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		/// <summary>How near two colliders are when they touch: a plain distance test.</summary>
		public const float Reach = 1f;

		static IEnumerable<T> InScene<T>() where T : Component => Simulation.objects
			.Where(o => !o.destroyed && o.InScene && o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToList();

		/// <summary>
		/// Measures only from each collider's transform position, so a collider's size and shape do
		/// not count, unlike Unity, which tests the collider's shape against the sphere.
		/// </summary>
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask) => InScene<Collider>()
			.Where(c => c.enabled && (layerMask & (1 << c.gameObject.layer)) != 0 && Vector3.Distance(c.transform.position, position) <= radius).ToArray();

		/// <summary>Moves each free body by its velocity, with gravity, above the ground at y 0; then fires triggers.</summary>
		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			foreach (Rigidbody body in InScene<Rigidbody>())
			{
				if (body.isKinematic) continue;
				if (body.useGravity) body.velocity += gravity * dt;
				Vector3 p = body.transform.position + body.velocity * dt;
				if (p.y < 0f) { p.y = 0f; body.velocity = new Vector3(body.velocity.x, Math.Max(0f, body.velocity.y), body.velocity.z); }
				body.transform.position = p;
			}
			List<Collider> colliders = InScene<Collider>().Where(c => c.enabled).ToList();
			foreach (Collider trigger in colliders.Where(c => c.isTrigger))
				foreach (Collider other in colliders)
				{
					if (other == trigger || other.gameObject == trigger.gameObject || trigger.touching.Contains(other)) continue;
					if (Vector3.Distance(trigger.transform.position, other.transform.position) > Reach) continue;
					// Touching is never cleared, so each pair enters once ever and no stay or exit
					// message follows; the message goes only to the trigger's own object, and no
					// Rigidbody is needed, unlike Unity, which sends OnTriggerEnter to both
					// objects, requires a Rigidbody on one of them, and enters again after
					// OnTriggerExit.
					trigger.touching.Add(other);
					foreach (MonoBehaviour b in trigger.gameObject.components.OfType<MonoBehaviour>().ToList())
						if (!b.destroyed) b.Call("OnTriggerEnter", other);
				}
		}
	}
}

namespace UnityEngine.Rendering
{
	public enum BlendMode { Zero, One, DstColor, SrcColor, OneMinusDstColor, SrcAlpha, OneMinusSrcColor, DstAlpha, OneMinusDstAlpha, SrcAlphaSaturate, OneMinusSrcAlpha }
	public enum ShadowCastingMode { Off, On, TwoSided, ShadowsOnly }
	public enum LightProbeUsage { Off, BlendProbes, UseProxyVolume, CustomProvided }
}

namespace UnityEngine.Events
{
	[Serializable]
	public class UnityEvent { }
}
