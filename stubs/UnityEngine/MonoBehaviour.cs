// Stand-in for Unity's MonoBehaviour, coroutines and the player loop (life cycle, coroutines, invokes, destroy, scene loads).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates Unity's MonoBehaviour life cycle with a static PlayerLoop that the host drives with
	/// one Tick per frame. Each Tick calls Start, then Update, fires due invokes, resumes
	/// coroutines, calls LateUpdate, runs end-of-frame coroutines, performs delayed destroys and
	/// applies queued scene loads, in that order. Behaviours and their coroutines and invokes live
	/// in the loop's shared static lists. GameObject and Behaviour changes reach the loop through
	/// Register and Sync, which send Awake, OnEnable and OnDisable.
	/// </summary>
	public class YieldInstruction { }
	public sealed class WaitForSeconds : YieldInstruction { internal float seconds; public WaitForSeconds(float seconds) { this.seconds = seconds; } }
	public sealed class WaitForEndOfFrame : YieldInstruction { }
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get; internal set; }
		/// <summary>
		/// Progress jumps straight from 0 to 1 in this stub, while Unity reports fractional
		/// progress and holds at 0.9 while allowSceneActivation is false.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		/// <summary>
		/// The priority is stored but never read in this stub, so it has no effect on load order.
		/// </summary>
		public int priority { get; set; }
		/// <summary>
		/// This flag is ignored in this stub: LoadScene marks the operation done whether or not
		/// activation is allowed, unlike Unity, which waits until it is set to true.
		/// </summary>
		public bool allowSceneActivation { get; set; } = true;
	}
	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal string method;
		internal IEnumerator routine;
		internal readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
		internal object wait;
		internal int waitFrame;
		internal float waitUntil;
		internal bool done;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started, enabledState;
		public bool useGUILayout = true;

		public static void print(object message) { Debug.Log(message); }

		public Coroutine StartCoroutine(IEnumerator routine) { return PlayerLoop.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return StartCoroutine(methodName, null); }
		public Coroutine StartCoroutine(string methodName, object value)
		{
			MethodInfo m = PlayerLoop.Method(GetType(), methodName, value != null ? 1 : 0) ?? PlayerLoop.Method(GetType(), methodName, 1);
			if (m == null) { Debug.LogError("Coroutine '" + methodName + "' couldn't be started!"); return null; }
			var routine = (IEnumerator)m.Invoke(this, m.GetParameters().Length == 1 ? new[] { value } : null);
			return PlayerLoop.StartCoroutine(this, routine, methodName);
		}
		public void StopCoroutine(string methodName) { PlayerLoop.StopCoroutines(c => c.owner == this && c.method == methodName); }
		public void StopCoroutine(IEnumerator routine) { PlayerLoop.StopCoroutines(c => c.owner == this && c.routine == routine); }
		public void StopCoroutine(Coroutine routine) { PlayerLoop.StopCoroutines(c => c == routine); }
		public void StopAllCoroutines() { PlayerLoop.StopCoroutines(c => c.owner == this); }

		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			PlayerLoop.invokes.Add(new PlayerLoop.Invocation { target = this, method = methodName, time = Time.time + time, rate = repeatRate });
		}
		public void CancelInvoke() { PlayerLoop.invokes.RemoveAll(i => i.target == this); }
		public void CancelInvoke(string methodName) { PlayerLoop.invokes.RemoveAll(i => i.target == this && i.method == methodName); }
		public bool IsInvoking() { return PlayerLoop.invokes.Any(i => i.target == this); }
		public bool IsInvoking(string methodName) { return PlayerLoop.invokes.Any(i => i.target == this && i.method == methodName); }
	}

	// The frame driver. The host calls Tick(dt) once per frame; Quit()/Pause() when the application quits or pauses.
	public static class PlayerLoop
	{
		internal sealed class Invocation { public MonoBehaviour target; public string method; public float time, rate; }
		static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> invokes = new List<Invocation>();
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static readonly List<KeyValuePair<string, AsyncOperation>> loads = new List<KeyValuePair<string, AsyncOperation>>();
		static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

		public static void Tick(float deltaTime)
		{
			Time.Advance(deltaTime);
			behaviours.RemoveAll(b => b.destroyed);
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.enabledState && !b.started && !b.destroyed)
				{
					b.started = true;
					MethodInfo m = Method(b.GetType(), "Start", 0);
					if (m != null && m.ReturnType == typeof(IEnumerator)) { if (Invoke(b, m, null) is IEnumerator e) StartCoroutine(b, e, null); }
					else if (m != null) Invoke(b, m, null);
				}
			RunAll("Update");
			Physics.UpdateTriggers();
			foreach (Invocation inv in invokes.Where(i => i.time <= Time.time).ToList())
			{
				if (inv.target.destroyed) { invokes.Remove(inv); continue; }
				if (inv.rate > 0f) inv.time += inv.rate; else invokes.Remove(inv);
				if (!Call(inv.target, inv.method)) Debug.LogError("Trying to Invoke method: " + inv.target.GetType().Name + "." + inv.method + " couldn't be called.");
			}
			RunCoroutines(false);
			RunAll("LateUpdate");
			RunCoroutines(true);
			foreach (var d in destroys.Where(d => d.Value <= Time.time).ToList()) { destroys.Remove(d); DestroyNow(d.Key); }
			foreach (var l in loads.ToList()) { loads.Remove(l); LoadScene(l.Key, l.Value); }
			Input.EndFrame();
		}

		// Sends OnApplicationQuit, then destroys every scene object.
		public static void Quit()
		{
			foreach (MonoBehaviour b in behaviours.ToArray()) if (b.awoken && !b.destroyed && b.gameObject.running) Call(b, "OnApplicationQuit");
			foreach (GameObject go in GameObject.roots.ToArray()) DestroyNow(go);
		}
		public static void Pause(bool paused)
		{
			foreach (MonoBehaviour b in behaviours.ToArray()) if (b.awoken && !b.destroyed && b.gameObject.running) Send(b, "OnApplicationPause", paused);
		}

		static void RunAll(string message)
		{
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b.enabledState && b.started && !b.destroyed)
				{
					MethodInfo m = Method(b.GetType(), message, 0);
					if (m != null) Invoke(b, m, null);
				}
		}

		internal static void Register(Component c) { if (c is MonoBehaviour b) behaviours.Add(b); }

		internal static void Sync(Component c) { if (c is MonoBehaviour b) SyncOne(b); }
		internal static void Sync(GameObject go)
		{
			foreach (Transform t in go.transform.Subtree().ToList())
				foreach (Component c in t.gameObject.components.ToArray()) Sync(c);
		}
		static void SyncOne(MonoBehaviour b)
		{
			if (b.destroyed) return;
			if (!b.awoken && b.gameObject.running) { b.awoken = true; Call(b, "Awake"); }
			bool on = !b.destroyed && b.m_enabled && b.gameObject.running;
			if (on && !b.enabledState) { b.enabledState = true; Call(b, "OnEnable"); }
			else if (!on && b.enabledState) { b.enabledState = false; Call(b, "OnDisable"); }
			if (!b.gameObject.running) StopCoroutines(c => c.owner == b);
		}

		// Finds a method by name on the type or its bases (private ones too), taking argCount parameters.
		internal static MethodInfo Method(Type type, string name, int argCount)
		{
			var key = (type, name, argCount);
			lock (methods)
			{
				if (methods.TryGetValue(key, out MethodInfo found)) return found;
				for (Type t = type; t != null && found == null; t = t.BaseType)
					found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
						.FirstOrDefault(m => m.Name == name && m.GetParameters().Length == argCount && !m.IsGenericMethodDefinition);
				return methods[key] = found;
			}
		}
		static object Invoke(object target, MethodInfo m, object[] args)
		{
			try { return m.Invoke(target, args); }
			catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
			catch (Exception e) { Debug.LogException(e); }
			return null;
		}
		internal static bool Call(object target, string name)
		{
			MethodInfo m = Method(target.GetType(), name, 0);
			if (m != null) Invoke(target, m, null);
			return m != null;
		}
		// Calls name(value) or name() on the behaviour; false if it has neither.
		internal static bool Send(MonoBehaviour b, string name, object value)
		{
			MethodInfo m = Method(b.GetType(), name, 1);
			if (m != null)
			{
				Type p = m.GetParameters()[0].ParameterType;
				if (value == null ? !p.IsValueType || Nullable.GetUnderlyingType(p) != null : p.IsInstanceOfType(value)) { Invoke(b, m, new[] { value }); return true; }
				if (value == null) { Invoke(b, m, new[] { Activator.CreateInstance(p) }); return true; }
			}
			m = Method(b.GetType(), name, 0);
			if (m != null) Invoke(b, m, null);
			return m != null;
		}
		internal static bool Send(GameObject go, string name, object value)
		{
			if (!go.activeInHierarchy) return false;
			bool any = false;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour b && !b.destroyed) any |= Send(b, name, value);
			return any;
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string method)
		{
			if (routine == null) return null;
			if (!owner.gameObject.running)
			{
				Debug.LogError("Coroutine couldn't be started because the game object '" + owner.name + "' is inactive!");
				return null;
			}
			var co = new Coroutine { owner = owner, method = method, routine = routine };
			co.stack.Push(routine);
			coroutines.Add(co);
			Step(co);
			return co;
		}
		internal static void StopCoroutines(Predicate<Coroutine> match)
		{
			foreach (Coroutine c in coroutines.Where(c => match(c)).ToList()) { c.done = true; coroutines.Remove(c); }
		}
		static void Step(Coroutine co)
		{
			while (!co.done)
			{
				IEnumerator top = co.stack.Peek();
				bool moved;
				try { moved = top.MoveNext(); }
				catch (Exception e) { Debug.LogException(e); moved = false; co.stack.Clear(); }
				if (!moved)
				{
					if (co.stack.Count > 0) co.stack.Pop();
					if (co.stack.Count == 0) { co.done = true; coroutines.Remove(co); }
					continue;
				}
				if (top.Current is IEnumerator nested) { co.stack.Push(nested); continue; }
				co.wait = top.Current;
				co.waitFrame = Time.frameCount;
				co.waitUntil = co.wait is WaitForSeconds w ? Time.time + w.seconds : 0f;
				return;
			}
		}
		static void RunCoroutines(bool endOfFrame)
		{
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (co.done) continue;
				if (co.owner.destroyed) { co.done = true; coroutines.Remove(co); continue; }
				object w = co.wait;
				bool ready;
				if (endOfFrame || w is WaitForEndOfFrame) ready = endOfFrame && w is WaitForEndOfFrame;
				else if (Time.frameCount <= co.waitFrame) ready = false;
				else if (w is WaitForSeconds) ready = Time.time >= co.waitUntil;
				else if (w is AsyncOperation op) ready = op.isDone;
				else if (w is WWW www) ready = www.isDone;
				else if (w is Coroutine inner) ready = inner.done;
				else ready = true;
				if (ready) Step(co);
			}
		}

		internal static void ScheduleDestroy(Object obj, float t) { destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		internal static void DestroyNow(Object obj)
		{
			if (obj is null || obj.destroyed) return;
			if (obj is GameObject go)
			{
				var all = go.transform.Subtree().SelectMany(t => t.gameObject.components).ToList();
				foreach (MonoBehaviour b in all.OfType<MonoBehaviour>()) if (b.enabledState) { b.enabledState = false; Call(b, "OnDisable"); }
				foreach (MonoBehaviour b in all.OfType<MonoBehaviour>()) if (b.awoken) Call(b, "OnDestroy");
				foreach (Transform t in go.transform.Subtree().ToList()) t.gameObject.destroyed = true;
				go.transform.Unlink();
				foreach (Component c in all) Forget(c);
			}
			else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
			else if (obj is Component c)
			{
				if (c is MonoBehaviour b)
				{
					if (b.enabledState) { b.enabledState = false; Call(b, "OnDisable"); }
					if (b.awoken) Call(b, "OnDestroy");
				}
				c.gameObject.components.Remove(c);
				Forget(c);
			}
			else obj.destroyed = true;
		}
		static void Forget(Component c)
		{
			c.destroyed = true;
			if (c is MonoBehaviour b) { StopCoroutines(x => x.owner == b); invokes.RemoveAll(i => i.target == b); }
		}

		internal static AsyncOperation QueueLoad(string name)
		{
			var op = new AsyncOperation();
			loads.Add(new KeyValuePair<string, AsyncOperation>(name, op));
			return op;
		}
		static void LoadScene(string name, AsyncOperation op)
		{
			foreach (GameObject go in GameObject.roots.ToArray()) if (!go.keepOnLoad) DestroyNow(go);
			Application.loadedLevelName = name;
			if (Application.sceneBuilders.TryGetValue(name, out Action build)) build();
			else
			{
				// In this stub, a scene name with no registered builder still loads, as an empty
				// scene with only a camera. Unity logs an error for a scene it can't find and
				// loads nothing.
				var cam = new GameObject("Main Camera");
				cam.tag = "MainCamera";
				cam.AddComponent<Camera>();
				cam.transform.position = new Vector3(0f, 1f, -10f);
			}
			op.isDone = true;
		}
	}
}
