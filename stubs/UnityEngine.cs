// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI): a plain C# host, not the engine.
// It keeps the objects of the loaded scene, steps frames with a fixed deltaTime, sends the
// script messages by name and prints what the engine would show or play. Only what src/ calls.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>The frame loop and the host's input, driven by the start (example/) and the tests.</summary>
	public static class Engine
	{
		public static float FrameTime = 0.02f;
		public static double Now;
		public static long Frame;
		public static Action<string> Output = Console.WriteLine;
		public static bool QuitRequested;
		internal static readonly List<GameObject> Objects = new List<GameObject>();
		internal static readonly List<Coroutine> Coroutines = new List<Coroutine>();
		internal static readonly List<Invocation> Invokes = new List<Invocation>();
		internal static readonly HashSet<KeyCode> KeysDown = new HashSet<KeyCode>();
		internal static bool Loading;
		static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly Dictionary<int, Action> scenes = new Dictionary<int, Action>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();
		static int pendingScene = -1;
		static GameObject pressed;

		public static void Print(string kind, string text) { if (Output != null) Output("[" + kind + "] " + text); }

		public static void RegisterScene(int index, Action build) { scenes[index] = build; }

		internal static void RequestScene(int index) { pendingScene = index; Print("scene", "loading " + index); }

		/// <summary>Replaces every object by the scene's; Awake and OnEnable run once all are built, as after a load.</summary>
		public static void LoadScene(int index)
		{
			foreach (var go in Objects.ToArray()) go.destroyed = true;
			Objects.Clear(); Coroutines.Clear(); Invokes.Clear(); destroyQueue.Clear(); Rigidbody2D.Touching.Clear();
			pressed = null; pendingScene = -1;
			Loading = true;
			try { scenes[index](); } finally { Loading = false; }
			foreach (var go in Objects.ToArray()) if (go.activeInHierarchy) go.Activate();
			Print("scene", "loaded " + index);
		}

		public static GameObject FindAny(string name)
		{
			return Objects.LastOrDefault(o => !o.destroyed && o.Matches(name));
		}

		public static void Step()
		{
			Frame++;
			Now += FrameTime;
			var behaviours = Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray();
			foreach (var b in behaviours)
				if (!b.started && b.Live) { b.started = true; Call(b, "Start", null, false); }
			foreach (var b in behaviours)
				if (b.started && b.Live) Call(b, "Update", null, false);
			foreach (var c in Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).ToArray())
				if (!c.destroyed) c.Tick();
			foreach (var i in Invokes.ToArray())
			{
				if (i.owner.destroyed) { Invokes.Remove(i); continue; }
				if (Now + 1e-6 < i.at) continue;
				if (i.rate > 0) i.at += i.rate; else Invokes.Remove(i);
				Call(i.owner, i.method, null, false);
			}
			foreach (var c in Coroutines.ToArray())
				if (!c.done && c.frame < Frame && Now + 1e-6 >= c.resumeAt) c.Advance();
			Coroutines.RemoveAll(c => c.done || c.owner.destroyed || !c.owner.gameObject.activeInHierarchy);
			KeysDown.Clear();
			foreach (var d in destroyQueue.ToArray())
				if (Now + 1e-6 >= d.Value) { destroyQueue.Remove(d); Remove(d.Key); }
			if (pendingScene >= 0) LoadScene(pendingScene);
		}

		public static void Run(float seconds)
		{
			long frames = (long)Math.Round(seconds / FrameTime);
			for (long i = 0; i < frames && !QuitRequested; i++) Step();
		}

		internal static void Wake(Component c)
		{
			if (!(c is MonoBehaviour b)) { c.awoken = true; return; }
			if (!c.awoken) { c.awoken = true; Call(c, "Awake", null, false); }
			if (b.enabled && !b.destroyed && b.gameObject.activeInHierarchy) Call(c, "OnEnable", null, false);
		}

		internal static void Destroy(Object obj, float delay)
		{
			if (obj is null) return;
			destroyQueue.Add(new KeyValuePair<Object, double>(obj, Now + delay));
		}

		static void Remove(Object obj)
		{
			if (obj.destroyed) return;
			if (obj is GameObject go)
			{
				if (go.activeInHierarchy) go.Deactivate();
				foreach (var child in go.SelfAndDescendants()) { child.destroyed = true; foreach (var c in child.components) c.destroyed = true; Objects.Remove(child); }
				go.transform.SetParentRaw(null);
			}
			else if (obj is Component c)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
			}
		}

		/// <summary>Calls a method by name, private ones too, with the argument if it takes one; a returned IEnumerator runs as a coroutine.</summary>
		internal static bool Call(Component target, string name, object arg, bool hasArg)
		{
			var type = target.GetType();
			string key = type.FullName + "." + name;
			if (!methods.TryGetValue(key, out var found))
			{
				var list = new List<MethodInfo>();
				for (var t = type; t != null && t != typeof(Component); t = t.BaseType)
					list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).Where(m => m.Name == name && m.GetParameters().Length <= 1));
				methods[key] = found = list.ToArray();
			}
			if (found.Length == 0) return false;
			var method = found.FirstOrDefault(m => m.GetParameters().Length == (hasArg ? 1 : 0)) ?? found[0];
			var parameters = method.GetParameters();
			object[] args = new object[parameters.Length];
			if (parameters.Length == 1) args[0] = Convert(arg, parameters[0].ParameterType);
			try
			{
				var result = method.Invoke(target, args);
				if (result is IEnumerator routine && target is MonoBehaviour mb) mb.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Report(e.InnerException ?? e); }
			return true;
		}

		static object Convert(object arg, Type type)
		{
			if (arg == null) return type.IsValueType ? Activator.CreateInstance(type) : null;
			if (type.IsInstanceOfType(arg)) return arg;
			if (arg is string s)
			{
				if (type.IsEnum) return Enum.Parse(type, s);
				if (type == typeof(GameObject)) return GameObject.Find(s) ?? FindAny(s);
				return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
			}
			return System.Convert.ChangeType(arg, type, CultureInfo.InvariantCulture);
		}

		internal static void Report(Exception e)
		{
			Print("exception", e.GetType().Name + ": " + e.Message + " at " + (e.StackTrace ?? "").Split('\n').FirstOrDefault()?.Trim());
		}

		internal static void Broadcast(string message, object arg, bool hasArg)
		{
			foreach (var b in Objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed) Call(b, message, arg, hasArg);
		}

		public static void Pause(bool paused)
		{
			Print("app", paused ? "paused" : "resumed");
			Broadcast("OnApplicationPause", paused, true);
		}

		internal static void Quit()
		{
			if (QuitRequested) return;
			QuitRequested = true;
			Print("app", "quit");
			Broadcast("OnApplicationQuit", null, false);
		}

		public static void PressKey(KeyCode key)
		{
			KeysDown.Add(key);
			Step();
		}

		/// <summary>The object under a screen point: enabled collider bounds that hold the point, the highest sorting order first.</summary>
		public static GameObject HitTest(Vector3 screen)
		{
			if (Camera.main is null) return null;
			Vector3 p = Camera.main.ScreenToWorldPoint(screen);
			GameObject best = null; int bestOrder = int.MinValue; float bestZ = float.MaxValue;
			foreach (var go in Objects)
			{
				if (!go.activeInHierarchy) continue;
				bool hit = go.components.OfType<Collider>().Any(c => c.enabled && c.bounds.Contains2D(p))
					|| go.components.OfType<Collider2D>().Any(c => c.enabled && c.bounds.Contains2D(p));
				if (!hit) continue;
				var r = go.GetComponent<Renderer>();
				int order = r == null ? -1000 : r.sortingOrder;
				float z = go.transform.position.z;
				// HitTest takes the highest sorting order and breaks ties by the lower z. Unity's
				// mouse events instead go to the nearest collider along the camera's ray.
				if (order > bestOrder || (order == bestOrder && z <= bestZ)) { best = go; bestOrder = order; bestZ = z; }
			}
			return best;
		}

		public static GameObject MouseDown(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			pressed = HitTest(Input.mousePosition);
			if (pressed != null) pressed.Send("OnMouseDown");
			Step();
			return pressed;
		}

		public static void MouseDrag(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			if (pressed != null) pressed.Send("OnMouseDrag");
			Step();
		}

		public static void MouseUp(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			if (pressed != null) pressed.Send("OnMouseUp");
			pressed = null;
			Step();
		}

		/// <summary>A touch and release on the object itself, wherever its camera is.</summary>
		public static void Click(GameObject go)
		{
			if (Camera.main != null) Input.mousePosition = Camera.main.WorldToScreenPoint(go.transform.position);
			go.Send("OnMouseDown");
			Step();
			go.Send("OnMouseUp");
			Step();
		}
	}

	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public static void Destroy(Object obj) { Engine.Destroy(obj, 0); }
		public static void Destroy(Object obj, float t) { Engine.Destroy(obj, t); }
		public static Object Instantiate(Object original)
		{
			if (original is GameObject go) return go.CloneTree();
			// Any object other than a GameObject throws here, whereas Unity can also instantiate
			// components and assets.
			throw new NotSupportedException("Instantiate of " + original.GetType().Name);
		}
		public static bool operator ==(Object a, Object b)
		{
			bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
			if (aNull || bNull) return aNull && bNull;
			return ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !(o is null) && !o.destroyed; }
		public override string ToString() { return name; }
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		/// <summary>
		/// Any string is accepted as a tag here; Unity throws when a tag not defined in the project
		/// is assigned.
		/// </summary>
		public string tag = "Untagged";
		public Transform transform { get; }

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.go = this;
			components.Add(transform);
			Engine.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); } }

		internal IEnumerable<GameObject> SelfAndDescendants()
		{
			yield return this;
			foreach (var child in transform.children.ToArray())
				foreach (var go in child.gameObject.SelfAndDescendants()) yield return go;
		}

		public void SetActive(bool value)
		{
			if (active == value) return;
			var before = SelfAndDescendants().Where(g => g.activeInHierarchy).ToList();
			active = value;
			if (Engine.Loading) return;
			var after = SelfAndDescendants().Where(g => g.activeInHierarchy).ToList();
			foreach (var g in before.Except(after)) g.Deactivate();
			foreach (var g in after.Except(before)) g.Activate();
		}

		internal void Activate()
		{
			foreach (var c in components.ToArray())
			{
				if (c.destroyed || !activeInHierarchy) continue;
				Engine.Wake(c);
			}
		}

		internal void Deactivate()
		{
			foreach (var b in components.OfType<Behaviour>().ToArray())
				if (b.enabled && b.awoken) Engine.Call(b, "OnDisable", null, false);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				foreach (var t in r.types) if (GetComponent(t) == null) AddComponent(t);
			var c = (Component)Activator.CreateInstance(type, true);
			c.go = this;
			components.Add(c);
			// While a scene is being built, Awake waits until LoadScene has finished. Unity runs
			// Awake inside AddComponent on an active object.
			if (!Engine.Loading && activeInHierarchy) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() { return components.Where(c => !c.destroyed).OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.Where(c => !c.destroyed).OfType<T>().ToArray(); }
		public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		/// <summary>Depth first through self and children; inactive children are searched too.</summary>
		public T GetComponentInChildren<T>()
		{
			// Inactive children are searched by default here. Unity's GetComponentInChildren()
			// skips them unless includeInactive is passed.
			foreach (var go in SelfAndDescendants())
			{
				var c = go.GetComponent<T>();
				if (c != null) return c;
			}
			return default(T);
		}

		/// <summary>Unity sends messages only to active objects; a missing receiver is reported.</summary>
		public void SendMessage(string methodName) { SendMessage(methodName, null, false); }
		public void SendMessage(string methodName, object value) { SendMessage(methodName, value, true); }
		void SendMessage(string methodName, object value, bool hasArg)
		{
			if (!activeInHierarchy) return;
			bool received = false;
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				if (!b.destroyed) received |= Engine.Call(b, methodName, value, hasArg);
			if (!received) Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
		}

		internal void Send(string message)
		{
			foreach (var b in components.OfType<MonoBehaviour>().ToArray())
				if (b.Live) Engine.Call(b, message, null, false);
		}

		internal bool Matches(string path)
		{
			var parts = path.Split('/');
			Transform t = transform;
			for (int i = parts.Length - 1; i >= 0; i--)
			{
				if (t is null || t.gameObject.name != parts[i]) return false;
				t = t.parent;
			}
			return true;
		}

		public static GameObject Find(string name)
		{
			return Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.Matches(name));
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			// A tag that no object carries gives an empty array, where Unity throws for a tag not
			// defined in the project.
			return Engine.Objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray();
		}

		/// <summary>A deep copy: the children and every component, references inside the copy pointed at the copy.</summary>
		internal GameObject CloneTree()
		{
			var map = new Dictionary<Object, Object>();
			bool loading = Engine.Loading;
			Engine.Loading = true;
			GameObject copy;
			try { copy = CopyInto(null, map); copy.name = name + "(Clone)"; }
			finally { Engine.Loading = loading; }
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != null && t != typeof(Object); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped) && f.Name != "go") f.SetValue(c, mapped);
			if (!Engine.Loading)
				foreach (var g in copy.SelfAndDescendants().Where(g => g.activeInHierarchy).ToList()) g.Activate();
			return copy;
		}

		GameObject CopyInto(Transform parent, Dictionary<Object, Object> map)
		{
			var copy = new GameObject(name) { tag = tag, active = active };
			map[this] = copy;
			map[transform] = copy.transform;
			copy.transform.SetParentRaw(parent);
			copy.transform.localPosition = transform.localPosition;
			copy.transform.localScale = transform.localScale;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			foreach (var c in components.Where(c => !(c is Transform) && !c.destroyed))
			{
				var cc = c.Copy();
				cc.go = copy; cc.awoken = false; cc.started = false;
				copy.components.Add(cc);
				map[c] = cc;
			}
			foreach (var child in transform.children) child.gameObject.CopyInto(copy.transform, map);
			return copy;
		}
	}

	public class Component : Object
	{
		internal GameObject go;
		internal bool awoken, started;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public T GetComponent<T>() { return go.GetComponent<T>(); }
		public T GetComponentInChildren<T>() { return go.GetComponentInChildren<T>(); }
		public void SendMessage(string methodName, object value) { go.SendMessage(methodName, value); }
		/// <summary>
		/// MemberwiseClone is shallow, so a clone shares any list or array its fields hold. Unity's
		/// Instantiate copies serialized lists.
		/// </summary>
		internal Component Copy() { return (Component)MemberwiseClone(); }
		internal virtual void Tick() { }
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;
		public bool enabled
		{
			get { return isEnabled; }
			set
			{
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && gameObject.activeInHierarchy) Engine.Call(this, value ? "OnEnable" : "OnDisable", null, false);
			}
		}
		internal bool Live { get { return !destroyed && isEnabled && go.activeInHierarchy; } }
	}

	public class YieldInstruction { }

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class AsyncOperation : YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal double resumeAt;
		internal long frame;
		internal bool done;
		internal Coroutine(MonoBehaviour owner, IEnumerator routine) { this.owner = owner; this.routine = routine; }
		internal void Advance()
		{
			try
			{
				if (!routine.MoveNext()) { done = true; return; }
			}
			catch (Exception e) { done = true; Engine.Report(e); return; }
			frame = Engine.Frame;
			// Only WaitForSeconds delays by time. Any other yielded value, including an
			// AsyncOperation or a Coroutine, resumes on the next frame, whereas Unity waits for
			// those to finish.
			resumeAt = Engine.Now + (routine.Current is WaitForSeconds w ? w.seconds : 0);
		}
	}

	internal sealed class Invocation
	{
		internal MonoBehaviour owner;
		internal string method;
		internal double at;
		internal float rate;
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var c = new Coroutine(this, routine);
			Engine.Coroutines.Add(c);
			c.Advance();
			return c;
		}
		public void StopCoroutine(IEnumerator routine) { foreach (var c in Engine.Coroutines) if (c.routine == routine) c.done = true; }
		public void StopAllCoroutines() { foreach (var c in Engine.Coroutines) if (c.owner == this) c.done = true; }
		public void Invoke(string methodName, float time) { Engine.Invokes.Add(new Invocation { owner = this, method = methodName, at = Engine.Now + time, rate = 0 }); }
		public void InvokeRepeating(string methodName, float time, float repeatRate) { Engine.Invokes.Add(new Invocation { owner = this, method = methodName, at = Engine.Now + time, rate = repeatRate }); }
		public void CancelInvoke() { Engine.Invokes.RemoveAll(i => i.owner == this); }
		public void CancelInvoke(string methodName) { Engine.Invokes.RemoveAll(i => i.owner == this && i.method == methodName); }
		public bool IsInvoking(string methodName) { return Engine.Invokes.Any(i => i.owner == this && i.method == methodName); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localScale = Vector3.one;
		public Vector3 localEulerAngles;

		public Transform parent
		{
			get { return parentTransform; }
			set { Vector3 world = position; SetParentRaw(value); position = world; }
		}
		internal void SetParentRaw(Transform value)
		{
			if (parentTransform != null) parentTransform.children.Remove(this);
			parentTransform = value;
			if (value != null) value.children.Add(this);
		}
		public Vector3 lossyScale { get { return parentTransform is null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale); } }
		/// <summary>World position through the parent chain (parent rotation is not applied).</summary>
		public Vector3 position
		{
			get { return parentTransform is null ? localPosition : parentTransform.position + Vector3.Scale(parentTransform.lossyScale, localPosition); }
			set
			{
				if (parentTransform is null) { localPosition = value; return; }
				Vector3 s = parentTransform.lossyScale, d = value - parentTransform.position;
				localPosition = new Vector3(s.x == 0 ? 0 : d.x / s.x, s.y == 0 ? 0 : d.y / s.y, s.z == 0 ? 0 : d.z / s.z);
			}
		}
		/// <summary>
		/// This is the local rotation. Unity's eulerAngles is the world rotation, which includes
		/// the parents'.
		/// </summary>
		public Vector3 eulerAngles { get { return localEulerAngles; } set { localEulerAngles = value; } }
		/// <summary>
		/// These give the fixed world axes whatever the rotation, while Unity's turn with the
		/// transform.
		/// </summary>
		public Vector3 forward { get { return Vector3.forward; } }
		public Vector3 up { get { return Vector3.up; } }
		public Vector3 right { get { return Vector3.right; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int index) { return children[index]; }
		public Transform FindChild(string childName) { return children.FirstOrDefault(c => c.gameObject.name == childName); }
		/// <summary>
		/// Only direct children are searched, by exact name. Unity's Transform.Find also follows
		/// "a/b" paths.
		/// </summary>
		public Transform Find(string childName) { return FindChild(childName); }
		public void Rotate(Vector3 eulers) { localEulerAngles += eulers; }
		public void Translate(Vector3 translation) { position += translation; }
		public IEnumerator GetEnumerator() { return children.ToArray().GetEnumerator(); }
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 zero { get { return new Vector2(0, 0); } }
		public static Vector2 one { get { return new Vector2(1, 1); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y); } }
		public Vector2 normalized { get { float m = magnitude; return m > 1e-5f ? new Vector2(x / m, y / m) : zero; } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
		public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator *(float d, Vector2 a) { return new Vector2(a.x * d, a.y * d); }
		public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }
		public static bool operator ==(Vector2 a, Vector2 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
		public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
		public override bool Equals(object o) { return o is Vector2 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00})", x, y); }
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public Vector3(float x, float y) { this.x = x; this.y = y; z = 0; }
		public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
		public static Vector3 one { get { return new Vector3(1, 1, 1); } }
		public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
		public static Vector3 up { get { return new Vector3(0, 1, 0); } }
		public static Vector3 right { get { return new Vector3(1, 0, 0); } }
		public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
		public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
		public static Vector3 Scale(Vector3 a, Vector3 b) { return new Vector3(a.x * b.x, a.y * b.y, a.z * b.z); }
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) { return a + (b - a) * t; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
		public static Vector3 operator -(Vector3 a) { return new Vector3(-a.x, -a.y, -a.z); }
		public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator *(float d, Vector3 a) { return new Vector3(a.x * d, a.y * d, a.z * d); }
		public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
		public static bool operator ==(Vector3 a, Vector3 b) { return (a - b).magnitude < 1e-5f; }
		public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
		public override bool Equals(object o) { return o is Vector3 v && v == this; }
		public override int GetHashCode() { return x.GetHashCode() ^ y.GetHashCode() ^ z.GetHashCode(); }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "({0:0.00}, {1:0.00}, {2:0.00})", x, y, z); }
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public Color(float r, float g, float b) : this(r, g, b, 1) { }
		public static Color white { get { return new Color(1, 1, 1, 1); } }
		public override string ToString() { return string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.00}, {1:0.00}, {2:0.00}, {3:0.00})", r, g, b, a); }
	}

	public struct Bounds
	{
		public Vector3 center, size;
		public Bounds(Vector3 center, Vector3 size) { this.center = center; this.size = size; }
		public Vector3 extents { get { return size * 0.5f; } }
		public Vector3 min { get { return center - extents; } }
		public Vector3 max { get { return center + extents; } }
		internal bool Contains2D(Vector3 p) { return p.x >= min.x && p.x <= max.x && p.y >= min.y && p.y <= max.y; }
		internal bool Overlaps2D(Bounds o) { return min.x <= o.max.x && max.x >= o.min.x && min.y <= o.max.y && max.y >= o.min.y; }
	}

	public static class Mathf
	{
		public const float PI = (float)Math.PI;
		public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
		public static float Clamp01(float v) { return v < 0 ? 0 : v > 1 ? 1 : v; }
		public static float Sin(float f) { return (float)Math.Sin(f); }
		public static float Abs(float f) { return Math.Abs(f); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		public static void InitState(int seed) { random = new System.Random(seed); }
		/// <summary>Ints: the upper bound is excluded. Floats: both bounds included.</summary>
		public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
	}

	public static class Time
	{
		/// <summary>
		/// The frame time is fixed and the clock advances only through Engine.Step, unlike Unity,
		/// where deltaTime varies from frame to frame.
		/// </summary>
		public static float deltaTime { get { return Engine.FrameTime; } }
		public static float time { get { return (float)Engine.Now; } }
	}

	public enum KeyCode { None, Backspace, Tab, Return, Escape, Space, Menu, UpArrow, DownArrow, LeftArrow, RightArrow, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z }

	public static class Input
	{
		public static Vector3 mousePosition { get; set; }
		public static bool GetKey(KeyCode key) { return Engine.KeysDown.Contains(key); }
		/// <summary>
		/// Both report the key only in the Step after PressKey. Unity's GetKey stays true for as
		/// long as the key is held.
		/// </summary>
		public static bool GetKeyDown(KeyCode key) { return Engine.KeysDown.Contains(key); }
	}

	public static class Screen
	{
		/// <summary>
		/// The size is fixed at 480 by 800 and can be assigned, while Unity reports the real
		/// screen.
		/// </summary>
		public static int width = 480;
		public static int height = 800;
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	/// <summary>An orthographic camera: orthographicSize world units from the centre to the top of the screen.</summary>
	public class Camera : Behaviour
	{
		/// <summary>
		/// The camera is always orthographic here, while a new Unity camera is perspective and has
		/// an orthographic size of 5.
		/// </summary>
		public float orthographicSize = 4f;
		public static Camera main
		{
			get
			{
				var go = Engine.Objects.FirstOrDefault(o => o.activeInHierarchy && o.tag == "MainCamera" && o.GetComponent<Camera>() != null);
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x - Screen.width / 2f) * UnitsPerPixel, c.y + (p.y - Screen.height / 2f) * UnitsPerPixel, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / UnitsPerPixel + Screen.width / 2f, (w.y - c.y) / UnitsPerPixel + Screen.height / 2f, w.z - c.z);
		}
	}

	public static class Application
	{
		public static void Quit() { Engine.Quit(); }
		/// <summary>
		/// The address is printed, and nothing is opened.
		/// </summary>
		public static void OpenURL(string url) { Engine.Print("url", url); }
		/// <summary>
		/// The scene is replaced at the end of the current Step. The returned operation has no
		/// progress or completion state, unlike Unity's.
		/// </summary>
		public static AsyncOperation LoadLevelAsync(int index) { Engine.RequestScene(index); return new AsyncOperation(); }
	}

	/// <summary>Kept in a text file, one "key, type, value" a line, written on every change. The path comes from PLAYERPREFS_FILE, else playerprefs.txt in the working folder.</summary>
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> values;
		public static string FilePath
		{
			get { return path ?? (path = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.txt"); }
			set { path = value; values = null; }
		}
		static Dictionary<string, string> Values
		{
			get
			{
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath))
					foreach (var line in File.ReadAllLines(FilePath))
					{
						var parts = line.Split('\t');
						if (parts.Length == 3) values[parts[0]] = parts[1] + "\t" + parts[2];
					}
				return values;
			}
		}
		static string Get(string key, string type)
		{
			return Values.TryGetValue(key, out var v) && v.StartsWith(type + "\t") ? v.Substring(type.Length + 1) : null;
		}
		static void Set(string key, string type, string value)
		{
			Values[key] = type + "\t" + value.Replace("\t", " ").Replace("\n", " ");
			Save();
		}
		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { var v = Get(key, "int"); return v == null ? defaultValue : int.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetInt(string key, int value) { Set(key, "int", value.ToString(CultureInfo.InvariantCulture)); }
		public static float GetFloat(string key) { return GetFloat(key, 0); }
		public static float GetFloat(string key, float defaultValue) { var v = Get(key, "float"); return v == null ? defaultValue : float.Parse(v, CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Set(key, "float", value.ToString("R", CultureInfo.InvariantCulture)); }
		public static string GetString(string key) { return GetString(key, ""); }
		public static string GetString(string key, string defaultValue) { return Get(key, "string") ?? defaultValue; }
		public static void SetString(string key, string value) { Set(key, "string", value); }
		public static void DeleteAll() { Values.Clear(); Save(); }
		public static void Save()
		{
			File.WriteAllLines(FilePath, Values.Select(kv => kv.Key + "\t" + kv.Value));
		}
		public static IEnumerable<string> Lines() { return Values.OrderBy(kv => kv.Key).Select(kv => kv.Key + " = " + kv.Value.Substring(kv.Value.IndexOf('\t') + 1)); }
	}

	/// <summary>No art ships: each load gives a blank placeholder named by its path.</summary>
	public static class Resources
	{
		public static T Load<T>(string path) where T : Object, new()
		{
			// A placeholder comes back for any path, while Unity returns null when nothing is
			// found there.
			return new T { name = path.Substring(path.LastIndexOf('/') + 1) };
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log", "" + message); }
		public static void LogError(object message) { Engine.Print("error", "" + message); }
	}

	public class Sprite : Object { }

	public class AudioClip : Object
	{
		public float length { get; private set; }
		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
		{
			return new AudioClip { name = name, length = (float)lengthSamples / frequency };
		}
	}

	/// <summary>Prints what it plays; isPlaying holds for the clip's length (one second without a clip).</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		double endsAt = -1;
		public bool isPlaying { get { return Engine.Now < endsAt; } }
		public void Play()
		{
			endsAt = Engine.Now + (clip == null ? 1 : clip.length) / Math.Max(0.1f, Math.Abs(pitch));
			Engine.Print("sound", name + (clip == null ? "" : " " + clip.name) + (pitch != 1 ? string.Format(CultureInfo.InvariantCulture, " pitch {0:0.00}", pitch) : ""));
		}
		public void Stop()
		{
			if (isPlaying) Engine.Print("sound", name + " stopped");
			endsAt = -1;
		}
	}

	/// <summary>Keeps the parameters and prints each change. Clips are not played; an event added by the host stands for a clip's animation event and is sent after its delay when its parameter takes the value.</summary>
	public class Animator : Behaviour
	{
		readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		readonly List<Tuple<string, object, string, object, float>> events = new List<Tuple<string, object, string, object, float>>();
		readonly List<Tuple<double, string, object>> due = new List<Tuple<double, string, object>>();

		public void AddEvent(string parameter, object value, string method, object argument, float delay)
		{
			events.Add(Tuple.Create(parameter, value, method, argument, delay));
		}
		void SetParameter(string key, object value)
		{
			parameters[key] = value;
			Engine.Print("anim", name + " " + key + "=" + value);
			foreach (var e in events)
				if (e.Item1 == key && (e.Item2 == null ? !Equals(value, 0) && !Equals(value, false) : Equals(e.Item2, value)))
					due.Add(Tuple.Create(Engine.Now + e.Item5, e.Item3, e.Item4 ?? (value is int ? value : null)));
		}
		public void SetBool(string key, bool value) { SetParameter(key, value); }
		public bool GetBool(string key) { return parameters.TryGetValue(key, out var v) && v is bool b && b; }
		public void SetInteger(string key, int value) { SetParameter(key, value); }
		public int GetInteger(string key) { return parameters.TryGetValue(key, out var v) && v is int i ? i : 0; }
		internal override void Tick()
		{
			foreach (var d in due.ToArray())
				if (Engine.Now + 1e-6 >= d.Item1)
				{
					due.Remove(d);
					if (d.Item3 == null) gameObject.SendMessage(d.Item2); else gameObject.SendMessage(d.Item2, d.Item3);
				}
		}
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		public int sortingOrder;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
		public bool flipX;
	}

	public class MeshRenderer : Renderer { }

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		string value = "";
		public string text
		{
			get { return value; }
			set { if (this.value != value) Engine.Print("label", name + ": " + value); this.value = value; }
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds { get { return new Bounds(transform.position + center, Vector3.Scale(size, transform.lossyScale)); } }
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 offset;
		public Vector2 size = Vector2.one;
		public override Bounds bounds { get { return new Bounds(transform.position + (Vector3)offset, Vector3.Scale(size, transform.lossyScale)); } }
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public Collider2D collider { get; internal set; }
	}

	/// <summary>Moves by its velocity each frame and reports a collision when its collider starts to overlap another; it resolves nothing itself.</summary>
	public class Rigidbody2D : Component
	{
		internal static readonly HashSet<Tuple<Collider2D, Collider2D>> Touching = new HashSet<Tuple<Collider2D, Collider2D>>();
		public Vector2 velocity;
		public bool isKinematic;
		/// <summary>
		/// No gravity or mass applies, and isKinematic changes nothing; in Unity a dynamic body
		/// falls under gravity.
		/// </summary>
		internal override void Tick()
		{
			if (velocity == Vector2.zero) return;
			transform.position += (Vector3)(velocity * Time.deltaTime);
			foreach (var mine in gameObject.components.OfType<Collider2D>().Where(c => c.enabled))
				foreach (var other in Engine.Objects.Where(o => o != gameObject && o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray())
				{
					var pair = Tuple.Create(mine, other);
					if (!mine.bounds.Overlaps2D(other.bounds)) { Touching.Remove(pair); continue; }
					if (!Touching.Add(pair)) continue;
					other.gameObject.Send2D(new Collision2D { gameObject = gameObject, collider = mine });
					gameObject.Send2D(new Collision2D { gameObject = other.gameObject, collider = other });
				}
		}
	}

	internal static class CollisionExtensions
	{
		internal static void Send2D(this GameObject go, Collision2D collision)
		{
			foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
				if (b.Live) Engine.Call(b, "OnCollisionEnter2D", collision, true);
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor = Color.white;
		/// <summary>
		/// Play prints and nothing more: no particles exist, and there is no Stop.
		/// </summary>
		public void Play() { Engine.Print("particles", name + " play " + startColor); }
	}

	public class ParticleEmitter : Component
	{
		bool emitting;
		public bool emit { get { return emitting; } set { emitting = value; Engine.Print("particles", name + (value ? " emit on" : " emit off")); } }
	}

	/// <summary>There is no Java runtime here: each call is printed and answers the default value.</summary>
	public class AndroidJavaObject
	{
		protected readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { Engine.Print("android", "no Java runtime for " + className); }
		public T CallStatic<T>(string methodName, params object[] args) { Engine.Print("android", className + "." + methodName + "() unavailable"); return default(T); }
		public T GetStatic<T>(string fieldName) { Engine.Print("android", className + "." + fieldName + " unavailable"); return default(T); }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	[AttributeUsage(AttributeTargets.Field)] public sealed class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) { } }
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
	public sealed class RequireComponent : Attribute
	{
		internal readonly Type[] types;
		public RequireComponent(Type type) { types = new[] { type }; }
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		float fill = 1;
		/// <summary>Clamped to 0..1 as the engine does.</summary>
		public float fillAmount { get { return fill; } set { fill = Mathf.Clamp01(value); } }
	}
}
