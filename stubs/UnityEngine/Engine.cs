// Stand-in for Unity's static engine services: Application, Time, Input (fed by the host), Screen, Debug, LayerMask,
// QualitySettings, Handheld, Ping, AndroidJavaClass/Object (no Android here: calls log and return empty values unless a plug-in stand-in takes them), GUI/Gizmos (no drawing).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum UserAuthorization { WebCam = 1, Microphone = 2 }
	public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

	public static class Application
	{
		// Set by the host: where saves go, where the data folder is.
		public static string persistentDataPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "save");
		public static string dataPath { get; set; } = AppContext.BaseDirectory;
		public static string streamingAssetsPath { get; set; } = Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
		public static string temporaryCachePath { get { return Path.GetTempPath(); } }
		public static bool runInBackground { get; set; }
		public static bool isPlaying { get { return true; } }
		public static bool isEditor { get { return false; } }
		/// <summary>
		/// Fixed at LinuxPlayer in this stub; Unity reports the platform the player really runs on,
		/// so code that branches on Android or iPhone never takes those branches here.
		/// </summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
		public static string loadedLevelName { get; internal set; } = "";
		// Scene builders the host registers by level name; a level without one loads as an empty scene with a main camera.
		public static readonly Dictionary<string, Action> sceneBuilders = new Dictionary<string, Action>();
		// Raised (and isQuitRequested set) when the game calls Quit; the host then ends its loop and calls PlayerLoop.Quit().
		public static event Action quitRequested;
		public static bool isQuitRequested { get; private set; }
		public static void Quit() { isQuitRequested = true; quitRequested?.Invoke(); }
		public static void LoadLevel(string name) { PlayerLoop.QueueLoad(name); }
		public static AsyncOperation LoadLevelAsync(string name) { return PlayerLoop.QueueLoad(name); }
		public static AsyncOperation RequestUserAuthorization(UserAuthorization mode) { return new AsyncOperation { isDone = true }; }
		// No camera or microphone here.
		public static bool HasUserAuthorization(UserAuthorization mode) { return false; }
		/// <summary>
		/// Only logs the address in this stub; Unity hands it to the system browser or handler.
		/// </summary>
		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}

	public static class Time
	{
		public static float deltaTime { get; private set; }
		public static float unscaledDeltaTime { get; private set; }
		public static float time { get; private set; }
		public static float timeScale { get; set; } = 1f;
		// The sum of the unscaled frame times the host fed in.
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		internal static void Advance(float dt)
		{
			frameCount++;
			unscaledDeltaTime = dt;
			deltaTime = dt * timeScale;
			time += deltaTime;
			realtimeSinceStartup += dt;
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }
	public struct Touch
	{
		public int fingerId { get; set; }
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
		public float deltaTime { get; set; }
		public int tapCount { get; set; }
		public TouchPhase phase { get; set; }
	}

	public enum KeyCode
	{
		None = 0, Backspace = 8, Tab = 9, Clear = 12, Return = 13, Pause = 19, Escape = 27, Space = 32,
		Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
		A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Delete = 127,
		KeypadEnter = 271, UpArrow = 273, DownArrow, RightArrow, LeftArrow, Insert, Home, End, PageUp, PageDown,
		F1 = 282, F2, F3, F4, F5, F6, F7, F8, F9, F10, F11, F12,
		RightShift = 303, LeftShift, RightControl, LeftControl, RightAlt, LeftAlt,
		Menu = 319, Mouse0 = 323, Mouse1, Mouse2,
	}

	public static class Input
	{
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();
		static Touch[] m_touches = new Touch[0];
		public static Vector3 mousePosition { get; set; }
		public static string inputString { get; set; } = "";
		public static bool multiTouchEnabled { get; set; } = true;
		public static Touch[] touches { get { return (Touch[])m_touches.Clone(); } }
		public static int touchCount { get { return m_touches.Length; } }
		public static Touch GetTouch(int index) { return m_touches[index]; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKey(KeyCode key) { return held.Contains(key) || down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
		public static bool GetMouseButton(int button) { return GetKey(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonDown(int button) { return GetKeyDown(KeyCode.Mouse0 + button); }
		public static bool GetMouseButtonUp(int button) { return GetKeyUp(KeyCode.Mouse0 + button); }
		public static bool anyKeyDown { get { return down.Count > 0; } }

		// Host feeding: a key (or mouse button as KeyCode.Mouse0+n) down for the next frame only,
		// or held/released, and the touches in effect until changed.
		public static void PressKey(KeyCode key) { down.Add(key); }
		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed && held.Add(key)) down.Add(key);
			else if (!pressed && held.Remove(key)) up.Add(key);
		}
		public static void SetTouches(params Touch[] touches) { m_touches = touches ?? new Touch[0]; }
		internal static void EndFrame() { down.Clear(); up.Clear(); inputString = ""; }
	}

	public static class Screen
	{
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;
		public static bool fullScreen { get; set; }
		/// <summary>
		/// Always 160 in this stub; Unity reports the device's DPI, or 0 when it cannot find it.
		/// </summary>
		public static float dpi { get { return 160f; } }
		public static int sleepTimeout { get; set; }
		public static void SetResolution(int width, int height, bool fullscreen) { Screen.width = width; Screen.height = height; fullScreen = fullscreen; }
	}

	public static class Debug
	{
		/// <summary>
		/// True in every run of this stub; in Unity it is true only in the editor and in
		/// development builds.
		/// </summary>
		public static bool isDebugBuild { get { return true; } }
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void Log(object message, Object context) { Log(message); }
		public static void LogWarning(object message) { Console.Error.WriteLine("Warning: " + message); }
		public static void LogWarning(object message, Object context) { LogWarning(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
		public static void LogError(object message, Object context) { LogError(message); }
		public static void LogException(Exception e) { Console.Error.WriteLine("Exception: " + e); }
		/// <summary>
		/// DrawLine and DrawRay draw nothing in this stub; Unity shows the lines in the editor's
		/// Scene view.
		/// </summary>
		public static void DrawLine(Vector3 start, Vector3 end, Color color = default(Color), float duration = 0f) { }
		public static void DrawRay(Vector3 start, Vector3 dir, Color color = default(Color), float duration = 0f) { }
		/// <summary>
		/// Does nothing in this stub; in Unity it pauses the editor.
		/// </summary>
		public static void Break() { }
	}

	public struct LayerMask
	{
		// Layer names: Unity's built-in ones; a project layer gets the next free slot (8..31) when first named.
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "",
			"", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
		int m_Mask;
		public int value { get { return m_Mask; } set { m_Mask = value; } }
		public static implicit operator int(LayerMask m) { return m.m_Mask; }
		public static implicit operator LayerMask(int i) { return new LayerMask { m_Mask = i }; }
		public static string LayerToName(int layer) { return layer >= 0 && layer < 32 ? names[layer] : ""; }
		public static int NameToLayer(string layerName)
		{
			lock (names)
			{
				int i = Array.IndexOf(names, layerName);
				if (i >= 0 || string.IsNullOrEmpty(layerName)) return i;
				// Unity's NameToLayer gives -1 for a name the project has not set up, but this
				// stub writes an unknown name into the first empty slot from 8 on. It gives -1
				// only for null or once slots 8 to 31 are all taken.
				i = Array.FindIndex(names, 8, n => n == "");
				if (i >= 0) names[i] = layerName;
				return i;
			}
		}
		public static int GetMask(params string[] layerNames) { return layerNames.Select(NameToLayer).Where(i => i >= 0).Aggregate(0, (m, i) => m | 1 << i); }
	}

	public static class QualitySettings
	{
		public static readonly string[] names = { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" };
		static int level = 3;
		public static int GetQualityLevel() { return level; }
		public static void SetQualityLevel(int index, bool applyExpensiveChanges = true) { level = Mathf.Clamp(index, 0, names.Length - 1); }
	}

	public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
	public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }
	public static class Handheld
	{
		// No movie player here.
		public static bool PlayFullScreenMovie(string path, Color bgColor, FullScreenMovieControlMode controlMode, FullScreenMovieScalingMode scalingMode)
		{
			Debug.Log("Handheld.PlayFullScreenMovie " + path);
			return false;
		}
		/// <summary>
		/// Does nothing in this stub; Unity vibrates the device on handhelds.
		/// </summary>
		public static void Vibrate() { }
	}

	// ICMP ping, done in the background.
	public sealed class Ping
	{
		int m_time = -1;
		volatile bool m_done;
		public Ping(string address)
		{
			ip = address;
			var p = new System.Net.NetworkInformation.Ping();
			p.SendPingAsync(address, 5000).ContinueWith(t =>
			{
				if (t.Status == System.Threading.Tasks.TaskStatus.RanToCompletion && t.Result.Status == System.Net.NetworkInformation.IPStatus.Success) m_time = (int)t.Result.RoundtripTime;
				m_done = true;
				p.Dispose();
			});
		}
		public string ip { get; private set; }
		public bool isDone { get { return m_done; } }
		public int time { get { return m_time; } }
	}

	// The Android SDK side is not here: each call is logged and returns the type's empty value ("" for strings),
	// unless a plug-in stand-in playing that Java class has taken it in `bridges` (class name -> (member, args) -> value).
	public class AndroidJavaObject : IDisposable
	{
		public static readonly Dictionary<string, Func<string, object[], object>> bridges = new Dictionary<string, Func<string, object[], object>>();
		protected readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; Debug.Log("AndroidJavaObject " + className); }
		protected T Empty<T>(string member, params object[] args)
		{
			Func<string, object[], object> bridge;
			bridges.TryGetValue(className, out bridge);
			Debug.Log("Android call" + (bridge == null ? " (not available): " : ": ") + className + "." + member);
			object value = bridge != null ? bridge(member, args) : null;
			return value != null ? (T)value : typeof(T) == typeof(string) ? (T)(object)"" : default(T);
		}
		public void Call(string methodName, params object[] args) { Empty<object>(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return Empty<T>(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Empty<object>(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Empty<T>(methodName, args); }
		public T Get<T>(string fieldName) { return Empty<T>(fieldName); }
		public T GetStatic<T>(string fieldName) { return Empty<T>(fieldName); }
		public void Set<T>(string fieldName, T val) { Empty<object>(fieldName, val); }
		public void SetStatic<T>(string fieldName, T val) { Empty<object>(fieldName, val); }
		public void Dispose() { }
	}
	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	// Immediate-mode GUI and gizmos draw nothing here: buttons are never pressed, text comes back unchanged.
	public sealed class GUILayoutOption { }
	public static class GUI
	{
		public delegate void WindowFunction(int id);
		public static Color color { get; set; } = Color.white;
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
		public static void DrawTexture(Rect position, Texture image) { }
	}
	public static class GUILayout
	{
		public static void BeginHorizontal(params GUILayoutOption[] options) { }
		public static void EndHorizontal() { }
		public static void BeginVertical(params GUILayoutOption[] options) { }
		public static void EndVertical() { }
		public static bool Button(string text, params GUILayoutOption[] options) { return false; }
		public static void Label(string text, params GUILayoutOption[] options) { }
		public static string TextArea(string text, params GUILayoutOption[] options) { return text; }
		/// <summary>
		/// Never calls func, so the window's contents never run in this stub; Unity calls it on
		/// each GUI pass to lay out and draw the window.
		/// </summary>
		public static Rect Window(int id, Rect screenRect, GUI.WindowFunction func, string text, params GUILayoutOption[] options) { return screenRect; }
		public static GUILayoutOption Width(float width) { return new GUILayoutOption(); }
		public static GUILayoutOption Height(float height) { return new GUILayoutOption(); }
	}
	public static class Gizmos
	{
		public static Color color { get; set; } = Color.white;
		public static void DrawCube(Vector3 center, Vector3 size) { }
		public static void DrawWireCube(Vector3 center, Vector3 size) { }
		public static void DrawLine(Vector3 from, Vector3 to) { }
		public static void DrawSphere(Vector3 center, float radius) { }
		public static void DrawWireSphere(Vector3 center, float radius) { }
	}
}
