// Stand-in for Unity's built-in components and assets: Camera (real projection math), colliders, renderers, materials,
// textures, audio, legacy Animation, particles, TextAsset, AssetBundle. Nothing is drawn or heard; they keep their state.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Components here keep their state and do real geometry: camera projection, ray and overlap
	/// tests against box and sphere colliders, and PNG encoding. Sound, particles, drawing and
	/// asset loading do nothing. Trigger events come from Physics.UpdateTriggers, which compares
	/// the overlaps found on this call with those from the previous call.
	/// </summary>
	public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5f, fieldOfView = 60f, nearClipPlane = 0.3f, farClipPlane = 1000f, depth;
		public int cullingMask = -1;
		public Rect rect = new Rect(0f, 0f, 1f, 1f);
		public Color backgroundColor = new Color(0.19f, 0.3f, 0.47f, 0f);
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		float m_aspect = -1f;

		public bool isOrthoGraphic { get { return orthographic; } set { orthographic = value; } }
		public float aspect { get { return m_aspect > 0f ? m_aspect : pixelRect.width / pixelRect.height; } set { m_aspect = value; } }
		public Rect pixelRect { get { return new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height); } }
		public float pixelWidth { get { return pixelRect.width; } }
		public float pixelHeight { get { return pixelRect.height; } }

		public static Camera[] allCameras
		{
			get { return GameObject.SceneObjects().Where(g => g.activeInHierarchy).SelectMany(g => g.GetComponents<Camera>()).Where(c => c.enabled).ToArray(); }
		}
		public static Camera main { get { return allCameras.FirstOrDefault(c => c.CompareTag("MainCamera")); } }
		public static Camera current { get { return null; } }

		// Half sizes of the view at distance z in front of the camera.
		Vector2 HalfSize(float z)
		{
			float h = orthographic ? orthographicSize : z * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);
			return new Vector2(h * aspect, h);
		}
		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			Vector2 hs = HalfSize(v.z);
			Vector3 local = new Vector3((v.x * 2f - 1f) * hs.x, (v.y * 2f - 1f) * hs.y, v.z);
			return transform.position + transform.rotation * local;
		}
		public Vector3 WorldToViewportPoint(Vector3 p)
		{
			Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			Vector2 hs = HalfSize(local.z);
			return new Vector3(local.x / hs.x * 0.5f + 0.5f, local.y / hs.y * 0.5f + 0.5f, local.z);
		}
		public Vector3 ScreenToViewportPoint(Vector3 p)
		{
			Rect r = pixelRect;
			return new Vector3((p.x - r.x) / r.width, (p.y - r.y) / r.height, p.z);
		}
		public Vector3 ViewportToScreenPoint(Vector3 v)
		{
			Rect r = pixelRect;
			return new Vector3(r.x + v.x * r.width, r.y + v.y * r.height, v.z);
		}
		public Vector3 ScreenToWorldPoint(Vector3 p) { return ViewportToWorldPoint(ScreenToViewportPoint(p)); }
		public Vector3 WorldToScreenPoint(Vector3 p) { return ViewportToScreenPoint(WorldToViewportPoint(p)); }
		public Ray ViewportPointToRay(Vector3 v)
		{
			Vector3 origin = ViewportToWorldPoint(new Vector3(v.x, v.y, nearClipPlane));
			return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
		}
		public Ray ScreenPointToRay(Vector3 p) { return ViewportPointToRay(ScreenToViewportPoint(p)); }
	}

	public struct RaycastHit
	{
		public Vector3 point, normal;
		public float distance;
		internal Collider m_Collider;
		public Collider collider { get { return m_Collider; } }
		public Transform transform { get { return m_Collider ? m_Collider.transform : null; } }
	}

	public class Collision
	{
		public Collider collider { get; internal set; }
		public GameObject gameObject { get { return collider ? collider.gameObject : null; } }
		public Transform transform { get { return collider ? collider.transform : null; } }
	}

	public abstract class Collider : Component
	{
		public bool enabled = true, isTrigger;
		public abstract Bounds bounds { get; }
		// Distance along the ray to the surface, or -1.
		internal abstract float Hit(Ray ray, out Vector3 normal);
		public bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = default(RaycastHit);
			float d = Hit(ray, out Vector3 n);
			if (d < 0f || d > maxDistance) return false;
			hitInfo = new RaycastHit { point = ray.GetPoint(d), normal = n, distance = d, m_Collider = this };
			return true;
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center, size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				Vector3 e = size * 0.5f;
				var b = new Bounds(transform.TransformPoint(center), Vector3.zero);
				for (int i = 0; i < 8; i++)
					b.Encapsulate(transform.TransformPoint(center + new Vector3((i & 1) != 0 ? e.x : -e.x, (i & 2) != 0 ? e.y : -e.y, (i & 4) != 0 ? e.z : -e.z)));
				return b;
			}
		}
		// Slab test in the box's own space (the ray parameter is the same in both spaces).
		internal override float Hit(Ray ray, out Vector3 normal)
		{
			normal = Vector3.zero;
			Vector3 o = transform.InverseTransformPoint(ray.origin), d = transform.InverseTransformPoint(ray.origin + ray.direction) - o;
			Vector3 lo = center - size * 0.5f, hi = center + size * 0.5f;
			float tmin = 0f, tmax = float.MaxValue;
			int axis = -1;
			for (int i = 0; i < 3; i++)
			{
				if (Mathf.Abs(d[i]) < 1E-9f) { if (o[i] < lo[i] || o[i] > hi[i]) return -1f; continue; }
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				if (t1 > t2) { float s = t1; t1 = t2; t2 = s; }
				if (t1 > tmin) { tmin = t1; axis = i; }
				tmax = Mathf.Min(tmax, t2);
				if (tmin > tmax) return -1f;
			}
			if (axis >= 0) { Vector3 n = Vector3.zero; n[axis] = d[axis] > 0f ? -1f : 1f; normal = transform.TransformDirection(n); }
			return tmin;
		}
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal float worldRadius { get { Vector3 s = transform.lossyScale; return radius * Mathf.Max(Mathf.Abs(s.x), Mathf.Max(Mathf.Abs(s.y), Mathf.Abs(s.z))); } }
		public override Bounds bounds { get { float r = worldRadius; return new Bounds(transform.TransformPoint(center), new Vector3(r, r, r) * 2f); } }
		internal override float Hit(Ray ray, out Vector3 normal)
		{
			Vector3 c = transform.TransformPoint(center), oc = ray.origin - c;
			float r = worldRadius, b = Vector3.Dot(oc, ray.direction), disc = b * b - (oc.sqrMagnitude - r * r);
			normal = Vector3.zero;
			if (disc < 0f) return -1f;
			float t = -b - Mathf.Sqrt(disc);
			if (t < 0f) t = oc.sqrMagnitude <= r * r ? 0f : -1f;
			if (t >= 0f) normal = (ray.GetPoint(t) - c).normalized;
			return t;
		}
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 4, DefaultRaycastLayers = -5, AllLayers = -1;
		static readonly HashSet<(Collider, Collider)> ignored = new HashSet<(Collider, Collider)>(), touching = new HashSet<(Collider, Collider)>();

		static IEnumerable<Collider> Colliders(int layerMask)
		{
			return GameObject.SceneObjects().Where(g => g.activeInHierarchy && (layerMask & (1 << g.layer)) != 0)
				.SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled);
		}
		public static RaycastHit[] RaycastAll(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			var hits = new List<RaycastHit>();
			foreach (Collider c in Colliders(layerMask)) if (c.Raycast(ray, out RaycastHit h, distance)) hits.Add(h);
			return hits.OrderBy(h => h.distance).ToArray();
		}
		public static RaycastHit[] RaycastAll(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return RaycastAll(new Ray(origin, direction), distance, layerMask);
		}
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			RaycastHit[] all = RaycastAll(ray, distance, layerMask);
			hitInfo = all.FirstOrDefault();
			return all.Length > 0;
		}
		public static bool Raycast(Ray ray, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers) { return Raycast(ray, out RaycastHit h, distance, layerMask); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out hitInfo, distance, layerMask);
		}
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(origin, direction), out RaycastHit h, distance, layerMask);
		}
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask = DefaultRaycastLayers)
		{
			return Raycast(new Ray(start, end - start), out hitInfo, (end - start).magnitude, layerMask);
		}
		public static bool Linecast(Vector3 start, Vector3 end, int layerMask = DefaultRaycastLayers) { return Linecast(start, end, out RaycastHit h, layerMask); }
		static bool Overlaps(Collider c, Vector3 p, float r)
		{
			if (c is SphereCollider s) { float sr = s.worldRadius + r; return (s.transform.TransformPoint(s.center) - p).sqrMagnitude <= sr * sr; }
			return c.bounds.SqrDistance(p) <= r * r;
		}
		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask = AllLayers)
		{
			return Colliders(layerMask).Where(c => Overlaps(c, position, radius)).ToArray();
		}
		public static bool CheckSphere(Vector3 position, float radius, int layerMask = DefaultRaycastLayers)
		{
			return Colliders(layerMask).Any(c => Overlaps(c, position, radius));
		}
		public static void IgnoreCollision(Collider a, Collider b, bool ignore = true)
		{
			if (ignore) { ignored.Add((a, b)); ignored.Add((b, a)); } else { ignored.Remove((a, b)); ignored.Remove((b, a)); }
		}

		// Sends OnTriggerEnter(other) to both objects when a trigger starts to overlap another collider.
		internal static void UpdateTriggers()
		{
			// Unlike Unity, only OnTriggerEnter is sent (never OnTriggerStay or OnTriggerExit),
			// and neither object needs a Rigidbody for it.
			Collider[] all = Colliders(AllLayers).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < all.Length; i++)
			{
				if (!all[i].isTrigger) continue;
				Collider a = all[i];
				Bounds ab = a.bounds;
				foreach (Collider b in all)
				{
					if (b == a || (b.isTrigger && now.Contains((b, a))) || b.gameObject == a.gameObject || ignored.Contains((a, b))) continue;
					bool hit = a is SphereCollider sa ? Overlaps(b, sa.transform.TransformPoint(sa.center), sa.worldRadius) : b is SphereCollider sb ? Overlaps(a, sb.transform.TransformPoint(sb.center), sb.worldRadius) : ab.Intersects(b.bounds);
					if (!hit) continue;
					now.Add((a, b));
					if (touching.Contains((a, b)) || touching.Contains((b, a))) continue;
					if (a) PlayerLoop.Send(a.gameObject, "OnTriggerEnter", b);
					if (b && a) PlayerLoop.Send(b.gameObject, "OnTriggerEnter", a);
				}
			}
			touching.Clear();
			touching.UnionWith(now);
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true, castShadows = true, receiveShadows = true;
		public Material sharedMaterial;
		bool m_instanced;
		public Material material
		{
			get
			{
				if (!m_instanced && sharedMaterial) { sharedMaterial = new Material(sharedMaterial) { name = sharedMaterial.name + " (Instance)" }; m_instanced = true; }
				return sharedMaterial;
			}
			set { sharedMaterial = value; m_instanced = true; }
		}
		/// <summary>
		/// Always false in this stub; in Unity it is true while any camera renders the object.
		/// </summary>
		public bool isVisible { get { return false; } }
	}
	public class MeshRenderer : Renderer { }

	public class LineRenderer : Renderer
	{
		public bool useWorldSpace = true;
		public float startWidth = 1f, endWidth = 1f;
		public Color startColor = Color.white, endColor = Color.white;
		Vector3[] m_positions = new Vector3[0];
		public void SetVertexCount(int count) { Array.Resize(ref m_positions, count); }
		public void SetPosition(int index, Vector3 position) { m_positions[index] = position; }
		public Vector3 GetPosition(int index) { return m_positions[index]; }
		public int positionCount { get { return m_positions.Length; } }
		public void SetWidth(float start, float end) { startWidth = start; endWidth = end; }
		public void SetColors(Color start, Color end) { startColor = start; endColor = end; }
	}

	public class Shader : Object
	{
		static readonly Dictionary<string, Shader> shaders = new Dictionary<string, Shader>();
		public static Shader Find(string name)
		{
			// Any name gives a shader in this stub, so it never returns null, unlike Unity, which
			// returns null for a shader it cannot find.
			if (!shaders.TryGetValue(name, out Shader s)) shaders[name] = s = new Shader { name = name };
			return s;
		}
	}

	public class Material : Object
	{
		public Shader shader;
		public Color color = Color.white;
		public Texture mainTexture;
		public Vector2 mainTextureOffset, mainTextureScale = Vector2.one;
		public int renderQueue = 2000;
		Material() : this((Shader)null) { }
		public Material(Shader shader) { this.shader = shader; name = shader ? shader.name : ""; }
		public Material(Material source)
		{
			shader = source.shader; color = source.color; mainTexture = source.mainTexture; name = source.name;
			mainTextureOffset = source.mainTextureOffset; mainTextureScale = source.mainTextureScale; renderQueue = source.renderQueue;
		}
	}

	public enum FilterMode { Point, Bilinear, Trilinear }
	public enum TextureWrapMode { Repeat, Clamp }
	public enum TextureFormat { Alpha8 = 1, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }

	public class Texture : Object
	{
		public int width, height;
		public FilterMode filterMode = FilterMode.Bilinear;
		public TextureWrapMode wrapMode;
	}

	public class Texture2D : Texture
	{
		Color32[] m_pixels;
		Texture2D() : this(0, 0) { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; m_pixels = new Color32[width * height]; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void SetPixels32(Color32[] colors) { m_pixels = (Color32[])colors.Clone(); }
		public Color32[] GetPixels32() { return (Color32[])m_pixels.Clone(); }
		public void SetPixel(int x, int y, Color c) { m_pixels[y * width + x] = c; }
		public Color GetPixel(int x, int y) { return m_pixels[y * width + x]; }
		public void Apply() { }

		// Reads the size of a PNG image (pixels are not decoded: nothing is drawn here).
		public bool LoadImage(byte[] data)
		{
			// Only PNG is accepted here; Unity's LoadImage also reads JPG, which gives false in
			// this stub.
			if (data == null || data.Length < 24 || data[0] != 0x89 || data[1] != (byte)'P') return false;
			width = data[16] << 24 | data[17] << 16 | data[18] << 8 | data[19];
			height = data[20] << 24 | data[21] << 16 | data[22] << 8 | data[23];
			m_pixels = new Color32[width * height];
			return true;
		}
		// 8-bit RGBA PNG; Unity's rows run bottom-up, PNG's top-down.
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++) { Color32 c = m_pixels[y * width + x]; raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4); }
			}
			var z = new MemoryStream();
			using (var zs = new ZLibStream(z, CompressionLevel.Optimal, true)) raw.WriteTo(zs);
			var png = new MemoryStream();
			png.Write(new byte[] { 0x89, 0x50, 0x4E, 0x47, 0x0D, 0x0A, 0x1A, 0x0A }, 0, 8);
			Chunk(png, "IHDR", BigEndian(width).Concat(BigEndian(height)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
			Chunk(png, "IDAT", z.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}
		static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }
		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = System.Text.Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body) { crc ^= b; for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1; }
			s.Write(BigEndian(data.Length), 0, 4);
			s.Write(body, 0, body.Length);
			s.Write(BigEndian((int)~crc), 0, 4);
		}
	}

	public struct WebCamDevice
	{
		public string name { get; internal set; }
		public bool isFrontFacing { get; internal set; }
	}
	// No camera device here: the device list is empty and frames stay blank.
	public class WebCamTexture : Texture
	{
		public static WebCamDevice[] devices { get { return new WebCamDevice[0]; } }
		public string deviceName;
		public bool isPlaying { get; private set; }
		public WebCamTexture(string deviceName, int requestedWidth, int requestedHeight, int requestedFPS)
		{
			this.deviceName = deviceName; width = requestedWidth; height = requestedHeight;
		}
		public void Play() { isPlaying = true; }
		public void Pause() { isPlaying = false; }
		public void Stop() { isPlaying = false; }
		public Color32[] GetPixels32() { return new Color32[width * height]; }
	}

	public class ParticleEmitter : Component
	{
		public bool emit = true, enabled = true;
		public float minSize = 0.1f, maxSize = 0.1f, minEnergy = 3f, maxEnergy = 3f, minEmission = 50f, maxEmission = 50f;
		public void Emit() { }
		public void Emit(int count) { }
		public void ClearParticles() { }
	}
	public class ParticleSystem : Component
	{
		public bool playOnAwake = true, loop = true, enableEmission = true;
		public float duration = 5f;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// A paused system counts as stopped here, unlike Unity, where isStopped stays false while
		/// paused.
		/// </summary>
		public bool isStopped { get { return !isPlaying; } }
		/// <summary>
		/// Play() starts only this system in this stub; Unity's Play() defaults to withChildren
		/// true and starts child systems too.
		/// </summary>
		public void Play() { isPlaying = true; }
		public void Play(bool withChildren) { foreach (ParticleSystem p in GetComponentsInChildren<ParticleSystem>()) if (withChildren || p == this) p.isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void Pause() { isPlaying = false; }
		public void Clear() { }
		public void Emit(int count) { }
	}

	public class AudioClip : Object
	{
		public float length;
	}
	public class AudioListener : Behaviour
	{
		public static float volume { get; set; } = 1f;
		public static bool pause { get; set; }
	}
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1f, pitch = 1f;
		public int priority = 128;
		public bool loop, mute, playOnAwake = true;
		bool m_playing;
		float m_started;
		// A non-looping clip plays for its length (in real time).
		public bool isPlaying { get { return m_playing && (loop || Time.realtimeSinceStartup - m_started < (clip ? clip.length : 0f)); } }
		public void Play() { m_playing = clip; m_started = Time.realtimeSinceStartup; }
		public void Stop() { m_playing = false; }
		public void Pause() { m_playing = false; }
		public void PlayOneShot(AudioClip clip, float volumeScale = 1f) { }
	}

	public enum WrapMode { Once = 1, Loop = 2, PingPong = 4, Default = 0, ClampForever = 8 }
	public enum PlayMode { StopSameLayer = 0, StopAll = 4 }

	public class AnimationClip : Object
	{
		public float length = 1f, frameRate = 30f;
		public WrapMode wrapMode;
	}

	// Time runs with the game clock while the state is enabled; a clip that does not loop stops at its end.
	public class AnimationState
	{
		internal float m_time, m_stamp;
		bool m_enabled;
		float m_speed = 1f;
		public AnimationClip clip { get; internal set; }
		public string name { get; internal set; }
		public float weight { get; set; } = 1f;
		public WrapMode wrapMode { get; set; }
		public float length { get { return clip.length; } }
		void Advance()
		{
			if (m_enabled)
			{
				m_time += (Time.time - m_stamp) * m_speed;
				WrapMode w = wrapMode != WrapMode.Default ? wrapMode : clip.wrapMode;
				if (w != WrapMode.Loop && w != WrapMode.PingPong && w != WrapMode.ClampForever && m_time >= length) { m_enabled = false; m_time = 0f; }
			}
			m_stamp = Time.time;
		}
		public bool enabled { get { Advance(); return m_enabled; } set { Advance(); m_enabled = value; } }
		public float speed { get { return m_speed; } set { Advance(); m_speed = value; } }
		public float time { get { Advance(); return m_time; } set { Advance(); m_time = value; } }
		public float normalizedTime { get { return length > 0f ? time / length : 1f; } set { time = value * length; } }
	}

	public class Animation : Behaviour, IEnumerable
	{
		public AnimationClip clip;
		public bool playAutomatically = true;
		public WrapMode wrapMode;
		[SerializeField] List<AnimationClip> m_Animations = new List<AnimationClip>();
		[NonSerialized] Dictionary<string, AnimationState> m_states;

		Dictionary<string, AnimationState> States
		{
			get
			{
				if (m_states == null)
				{
					m_states = new Dictionary<string, AnimationState>();
					foreach (AnimationClip c in m_Animations.Concat(new[] { clip }).Where(c => c))
						if (!m_states.ContainsKey(c.name)) m_states[c.name] = new AnimationState { clip = c, name = c.name, wrapMode = wrapMode };
				}
				return m_states;
			}
		}
		public AnimationState this[string name] { get { return name != null && States.TryGetValue(name, out AnimationState s) ? s : null; } }
		public void AddClip(AnimationClip clip, string newName)
		{
			m_Animations.Add(clip);
			States[newName] = new AnimationState { clip = clip, name = newName, wrapMode = wrapMode };
		}
		public AnimationClip GetClip(string name) { return this[name]?.clip; }
		public int GetClipCount() { return States.Count; }
		public bool isPlaying { get { return States.Values.Any(s => s.enabled); } }
		public bool IsPlaying(string name) { AnimationState s = this[name]; return s != null && s.enabled; }
		public bool Play() { return clip && Play(clip.name); }
		public bool Play(PlayMode mode) { return Play(); }
		public bool Play(string animation, PlayMode mode = PlayMode.StopSameLayer)
		{
			AnimationState s = this[animation];
			if (s == null) { Debug.Log("The animation state " + animation + " could not be played because it couldn't be found!"); return false; }
			// Every other playing state stops whatever the mode, since the stub has no layers;
			// Unity's StopSameLayer stops only states on the same layer.
			foreach (AnimationState o in States.Values) if (o != s && o.enabled) { o.enabled = false; o.time = 0f; }
			s.enabled = true;
			return true;
		}
		public void CrossFade(string animation) { Play(animation); }
		/// <summary>
		/// fadeLength is ignored and the clip switches at once, unlike Unity, which blends weights
		/// over fadeLength.
		/// </summary>
		public void CrossFade(string animation, float fadeLength, PlayMode mode = PlayMode.StopSameLayer) { Play(animation, mode); }
		public void Stop() { foreach (AnimationState s in States.Values) { s.enabled = false; s.time = 0f; } }
		public void Stop(string name) { AnimationState s = this[name]; if (s != null) { s.enabled = false; s.time = 0f; } }
		public void Rewind() { foreach (AnimationState s in States.Values) s.time = 0f; }
		public void Rewind(string name) { AnimationState s = this[name]; if (s != null) s.time = 0f; }
		public IEnumerator GetEnumerator() { return States.Values.ToList().GetEnumerator(); }
	}

	public class TextAsset : Object
	{
		byte[] m_bytes = new byte[0];
		public TextAsset() { }
		public TextAsset(string text) { m_bytes = System.Text.Encoding.UTF8.GetBytes(text); }
		internal TextAsset(byte[] bytes) { m_bytes = bytes; }
		public string text { get { return System.Text.Encoding.UTF8.GetString(m_bytes); } }
		public byte[] bytes { get { return m_bytes; } }
		public override string ToString() { return text; }
	}

	// No asset bundles exist here; WWW.assetBundle yields none.
	public class AssetBundle : Object
	{
		public Object mainAsset { get; internal set; }
		/// <summary>
		/// Always null in this stub; Unity returns the named asset from the bundle.
		/// </summary>
		public Object Load(string name) { return null; }
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
