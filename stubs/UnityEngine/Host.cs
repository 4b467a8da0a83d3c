// Stand-in for the engine's player loop: scenes built by the host program's builders, Unity
// messages by name (the most derived class's method first, private ones too), Start before the
// first Update, coroutines, invokes, Destroy and Application.LoadLevel at the end of the frame.
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		internal class Invocation { public string method; public float at; public float rate; }

		/// <summary>The builders of the scenes by name; Application.LoadLevel runs one.</summary>
		public static readonly Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>Every object of the scene, kept ones included.</summary>
		public static readonly List<GameObject> objects = new List<GameObject>();
		/// <summary>Exceptions thrown by the scripts, which the engine logs and goes on from.</summary>
		public static readonly List<Exception> errors = new List<Exception>();
		public static bool quit;
		/// <summary>Raised after the scripts' part of every frame: the host program's physics.</summary>
		public static event Action FrameEnded;

		static readonly ConcurrentQueue<Action> posted = new ConcurrentQueue<Action>();
		static readonly List<Object> toDestroy = new List<Object>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static string pendingLevel;
		static bool building;

		/// <summary>Runs the action on the main loop at the start of the next frame (plug-in callbacks).</summary>
		public static void Post(Action action) { posted.Enqueue(action); }

		/// <summary>Ends the game as quitting does (every object destroyed) and forgets its state; the scene builders stay.</summary>
		public static void Reset()
		{
			foreach (var go in objects.ToList()) DestroyNow(go);
			objects.Clear(); toDestroy.Clear(); errors.Clear();
			while (posted.TryDequeue(out _)) { }
			pendingLevel = null; quit = false; FrameEnded = null;
			Time.Reset(); Input.Clear();
			Application.loadedLevelName = null;
		}

		/// <summary>Builds a scene now, as the first scene of the game is loaded.</summary>
		public static void StartScene(string name) { pendingLevel = name; EndOfFrame(); }

		internal static void LoadLevel(string name) { pendingLevel = name; }

		/// <summary>One frame of the game, deltaTime seconds of real time long; input (a press, a tap) runs after the Starts, before Update.</summary>
		public static void Frame(float deltaTime, Action input = null)
		{
			Time.Advance(deltaTime);
			foreach (var mb in Behaviours())
			{
				if (!mb.started && Live(mb)) { mb.started = true; Call(mb, "Start"); }
			}
			if (input != null) Guard(input);
			while (posted.TryDequeue(out var action)) Guard(action);
			// FixedUpdate runs exactly once per frame here, whatever deltaTime is; Unity runs it
			// zero or more times a frame on its own fixed timestep.
			foreach (var mb in Behaviours()) if (Live(mb)) { Call(mb, "FixedUpdate"); }
			foreach (var mb in Behaviours()) if (Live(mb) && mb.started) Call(mb, "Update");
			foreach (var mb in Behaviours())
			{
				foreach (var co in mb.coroutines.ToList())
					if (co.resumeFrame <= Time.frameCount) Step(co);
				mb.coroutines.RemoveAll(c => c.done);
				if (!mb.gameObject.activeInHierarchy) continue;
				foreach (var inv in mb.invokes.ToList())
				{
					if (inv.at > Time.time || !mb.invokes.Contains(inv)) continue;
					if (inv.rate > 0) inv.at += inv.rate; else mb.invokes.Remove(inv);
					Call(mb, inv.method);
				}
			}
			foreach (var mb in Behaviours()) if (Live(mb) && mb.started) Call(mb, "LateUpdate");
			FrameEnded?.Invoke();
			Input.EndFrame();
			EndOfFrame();
		}

		/// <summary>Runs frames of deltaTime for the given seconds of game time.</summary>
		public static void Run(float seconds, float deltaTime = 1f / 30f)
		{
			for (float t = 0; t < seconds && !quit; t += deltaTime) Frame(deltaTime);
		}

		/// <summary>Sends OnTriggerEnter to every script on target, as a collider entering it would.</summary>
		public static void Trigger(GameObject target, GameObject other)
		{
			var col = other.GetComponent<Collider>() ?? other.AddComponent<Collider>();
			foreach (var c in target.components.OfType<MonoBehaviour>().ToList())
				if (Live(c)) Call(c, "OnTriggerEnter", col);
		}

		/// <summary>Sends a message with its argument to every live script (OnApplicationPause, OnApplicationFocus).</summary>
		public static void Broadcast(string message, object arg)
		{
			foreach (var mb in Behaviours()) if (Live(mb)) Call(mb, message, arg);
		}

		static List<MonoBehaviour> Behaviours()
		{
			return objects.ToList().SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList();
		}

		static bool Live(MonoBehaviour mb)
		{
			return !mb.destroyed && mb.enabled && mb.awoken && mb.gameObject.activeInHierarchy;
		}

		static void EndOfFrame()
		{
			while (toDestroy.Count > 0)
			{
				var list = toDestroy.ToList(); toDestroy.Clear();
				foreach (var o in list) DestroyNow(o);
			}
			if (pendingLevel == null) return;
			string level = pendingLevel; pendingLevel = null;
			foreach (var go in objects.ToList()) if (!go.transform.root.gameObject.keep) DestroyNow(go);
			if (!Scenes.TryGetValue(level, out var build)) throw new InvalidOperationException("No scene named " + level);
			var kept = objects.ToList();
			Application.loadedLevelName = level;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (var go in objects.ToList())
				if (!kept.Contains(go) && go.activeInHierarchy) foreach (var c in go.components.ToList()) Activate(c, true);
			// OnLevelWasLoaded gets the level's position among the registered builders here, where
			// Unity passes its build index.
			int index = Scenes.Keys.ToList().IndexOf(level);
			foreach (var go in kept) foreach (var mb in go.components.OfType<MonoBehaviour>().ToList())
					if (Live(mb)) Call(mb, "OnLevelWasLoaded", index);
		}

		internal static void Destroy(Object obj) { if (!toDestroy.Contains(obj)) toDestroy.Add(obj); }

		/// <summary>
		/// A Transform is never destroyed here, and no message is given; Unity refuses it too, but
		/// logs an error.
		/// </summary>
		static void DestroyNow(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				foreach (var child in go.transform.children.ToList()) DestroyNow(child.gameObject);
				bool wasActive = go.activeInHierarchy;
				foreach (var c in go.components.ToList()) RemoveComponent(c, wasActive);
				go.destroyed = true;
				go.transform.parent?.children.Remove(go.transform);
				objects.Remove(go);
			}
			else if (obj is Component c && !(c is Transform))
			{
				RemoveComponent(c, c.gameObject.activeInHierarchy);
				c.gameObject.components.Remove(c);
			}
		}

		static void RemoveComponent(Component c, bool wasActive)
		{
			if (c is MonoBehaviour mb && mb.awoken)
			{
				if (wasActive && mb.enabled) Call(mb, "OnDisable");
				Call(mb, "OnDestroy");
				mb.coroutines.Clear(); mb.invokes.Clear();
			}
			c.destroyed = true;
		}

		internal static void ActivationChanged(GameObject go, bool nowActive)
		{
			if (!go.inScene || building) return;
			foreach (var c in go.components.ToList()) Activate(c, nowActive);
			foreach (var child in go.transform.children.ToList())
				if (child.gameObject.active) ActivationChanged(child.gameObject, nowActive);
		}

		internal static void Activate(Component c, bool nowActive)
		{
			if (building || !(c is MonoBehaviour mb) || mb.destroyed) return;
			if (nowActive)
			{
				if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
				if (mb.enabled && mb.gameObject.activeInHierarchy) Call(mb, "OnEnable");
			}
			else if (mb.awoken)
			{
				if (mb.enabled) Call(mb, "OnDisable");
				foreach (var co in mb.coroutines) co.done = true;
			}
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (methods.TryGetValue((type, name), out var m)) return m;
			for (var t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name);
			return methods[(type, name)] = m;
		}

		/// <summary>Calls a Unity message or a method named by a string, as the engine does.</summary>
		public static object Call(Component c, string name, params object[] args)
		{
			var m = FindMethod(c.GetType(), name);
			if (m == null) return null;
			var ps = m.GetParameters();
			var call = new object[ps.Length];
			for (int i = 0; i < ps.Length; i++)
				call[i] = i < args.Length ? args[i] : ps[i].HasDefaultValue ? ps[i].DefaultValue : null;
			object result = null;
			Guard(() => result = m.Invoke(c, call));
			if (result is IEnumerator e && c is MonoBehaviour mb) return mb.StartCoroutine(e);
			return result;
		}

		static void Guard(Action action)
		{
			try { action(); }
			catch (Exception ex)
			{
				var inner = ex is TargetInvocationException t && t.InnerException != null ? t.InnerException : ex;
				errors.Add(inner);
				var frame = new System.Diagnostics.StackTrace(inner, false).GetFrames()?.FirstOrDefault();
				Console.WriteLine("Exception: " + inner.GetType().Name + ": " + inner.Message + " (in " + frame?.GetMethod()?.DeclaringType?.Name + "." + frame?.GetMethod()?.Name + ")");
			}
		}

		internal static void Step(Coroutine co)
		{
			while (!co.done)
			{
				if (co.waitingOn is Coroutine inner && !inner.done) return;
				if (co.waitingOn is WWW www && !www.isDone) return;
				co.waitingOn = null;
				if (Time.time < co.waitUntil) return;
				var top = co.stack.Peek();
				bool moved = false;
				Guard(() => moved = top.MoveNext());
				if (!moved)
				{
					co.stack.Pop();
					if (co.stack.Count == 0) co.done = true;
					continue;
				}
				switch (top.Current)
				{
					case WaitForSeconds w:
						co.waitUntil = Time.time + w.seconds;
						co.resumeFrame = Time.frameCount + 1;
						return;
					case IEnumerator nested:
						co.stack.Push(nested);
						continue;
					case Coroutine other:
						co.waitingOn = other;
						continue;
					case WWW request:
						co.waitingOn = request;
						co.resumeFrame = Time.frameCount + 1;
						return;
					// Every other yielded value resumes on the next frame here, WaitForEndOfFrame
					// included; Unity resumes that one at the end of the same frame.
					default:
						co.resumeFrame = Time.frameCount + 1;
						return;
				}
			}
		}

		internal static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned here; anything else throws NotSupportedException,
			// unlike Unity, which also instantiates components (by cloning their GameObject) and
			// other objects.
			var source = original as GameObject ?? throw new NotSupportedException("Instantiate of " + original);
			var map = new Dictionary<Object, Object>();
			var clone = CloneTree(source, map);
			foreach (var c in map.Values.OfType<Component>().Where(c => !(c is Transform)))
				foreach (var f in Fields(c.GetType())) f.SetValue(c, Remap(f.GetValue(c), map));
			if (!building) foreach (var go in map.Values.OfType<GameObject>())
					if (go.activeInHierarchy) foreach (var c in go.components.ToList()) Activate(c, true);
			return clone;
		}

		static GameObject CloneTree(GameObject source, Dictionary<Object, Object> map)
		{
			var go = new GameObject(source.name, true) { active = source.active };
			map[source] = go; map[source.transform] = go.transform;
			// Only local position and scale are carried over; Unity's Instantiate also copies the
			// rotation.
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localScale = source.transform.localScale;
			foreach (var c in source.components.Where(c => !(c is Transform)))
			{
				var copy = (Component)typeof(object).GetMethod("MemberwiseClone", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(c, null);
				copy.gameObject = go;
				if (copy is MonoBehaviour mb) mb.ResetEngineState();
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (var child in source.transform.children)
				CloneTree(child.gameObject, map).transform.parent = go.transform;
			return go;
		}

		static IEnumerable<FieldInfo> Fields(Type type)
		{
			for (var t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
				foreach (var f in t.GetFields(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					if (!f.IsInitOnly) yield return f;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o) return map.TryGetValue(o, out var n) ? n : o;
			if (value is Array a && !(a.GetType().GetElementType().IsValueType))
			{
				var copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			if (value is IList list && value.GetType().IsGenericType && value.GetType().GetGenericTypeDefinition() == typeof(List<>))
			{
				var copy = (IList)Activator.CreateInstance(value.GetType());
				foreach (var item in list) copy.Add(Remap(item, map));
				return copy;
			}
			return value;
		}
	}
}
