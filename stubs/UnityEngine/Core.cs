// Stand-in for the Unity engine (not Unity's code): objects, components, transforms, messages,
// coroutines and the frame loop, with just the members and behaviour that the game's scripts use.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		static int lastId;
		internal readonly int id = ++lastId;
		internal bool destroyed;
		string objName;
		public virtual string name { get { return objName; } set { objName = value; } }

		public static implicit operator bool (Object o) { return !ReferenceEquals(o, null) && !o.destroyed; }
		public static bool operator == (Object a, Object b) { return (a || b) ? ReferenceEquals(a, b) : true; }
		public static bool operator != (Object a, Object b) { return !(a == b); }
		public override bool Equals (object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode () { return id; }

		public static void Destroy (Object obj) { Destroy(obj, 0); }
		public static void Destroy (Object obj, float t) { if (obj) Engine.destroys.Add(new KeyValuePair<Object, double>(obj, Time.now + t)); }
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) { return Engine.Instantiate(original, position, rotation); }
		public static Object FindObjectOfType (Type type)
		{
			return Engine.Live().Select(g => g.GetComponent(type)).FirstOrDefault(c => c);
		}
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool active = true, asset;
		string tagName = "Untagged";
		/// <summary>Unity throws for a tag that is not defined, and an empty tag never is.</summary>
		public string tag { get { return tagName; } set { if (string.IsNullOrEmpty(value)) throw new ArgumentException("Tag: " + value + " is not defined."); tagName = value; } }
		public int layer;

		public GameObject (string name) { this.name = name; AddComponent<Transform>(); Engine.objects.Add(this); }
		public Transform transform { get { return (Transform)components[0]; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (!transform.parent || transform.parent.gameObject.activeInHierarchy); } }
		internal bool Live { get { return !asset && activeInHierarchy; } }

		internal IEnumerable<GameObject> Tree ()
		{
			yield return this;
			foreach (Transform child in transform.children.ToArray())
				foreach (GameObject g in child.gameObject.Tree()) yield return g;
		}

		public void SetActive (bool value)
		{
			if (active == value) return;
			if (Engine.building) { active = value; return; }
			var before = Tree().Select(g => new KeyValuePair<GameObject, bool>(g, g.Live)).ToList();
			active = value;
			foreach (var pair in before)
				if (pair.Key.Live != pair.Value) Engine.Activate(pair.Key, pair.Key.Live);
		}

		public T AddComponent<T> () where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent (Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.go = this;
			components.Add(c);
			if (!Engine.building && Live) Engine.Wake(c);
			return c;
		}

		public Component GetComponent (Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }
		public T GetComponent<T> () { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponentInChildren (Type type)
		{
			return Tree().Where(g => g == this || g.activeInHierarchy).Select(g => g.GetComponent(type)).FirstOrDefault(c => c);
		}
		public T GetComponentInChildren<T> () { return (T)(object)GetComponentInChildren(typeof(T)); }

		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Send(methodName, value, options, false); }
		public void SendMessage (string methodName, SendMessageOptions options) { Send(methodName, null, options, false); }
		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { Send(methodName, value, options, true); }
		public void SendMessageUpwards (string methodName, SendMessageOptions options) { Send(methodName, null, options, true); }

		void Send (string methodName, object value, SendMessageOptions options, bool upwards)
		{
			if (!Live) return;
			bool received = false;
			for (GameObject g = this; g; g = upwards && g.transform.parent ? g.transform.parent.gameObject : null)
				foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray())
					received |= Engine.Invoke(b, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.LogError("SendMessage " + methodName + " has no receiver!");
		}

		public static GameObject Find (string name)
		{
			string[] path = name.Split('/');
			GameObject found = Engine.Live().FirstOrDefault(g => g.name == path[0]);
			for (int i = 1; i < path.Length && found; i++) {
				Transform child = found.transform.FindChild(path[i]);
				found = child && child.gameObject.activeInHierarchy ? child.gameObject : null;
			}
			return found;
		}
		public static GameObject FindWithTag (string tag) { return Engine.Live().FirstOrDefault(g => g.tag == tag); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindWithTag(tag); }
		public static GameObject[] FindGameObjectsWithTag (string tag) { return Engine.Live().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		internal GameObject go;
		public GameObject gameObject { get { return go; } }
		public Transform transform { get { return go.transform; } }
		public string tag { get { return go.tag; } set { go.tag = value; } }
		public override string name { get { return go.name; } set { go.name = value; } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		public Component GetComponent (Type type) { return go.GetComponent(type); }
		public T GetComponent<T> () { return go.GetComponent<T>(); }
		public Component GetComponentInChildren (Type type) { return go.GetComponentInChildren(type); }
		public T GetComponentInChildren<T> () { return go.GetComponentInChildren<T>(); }
		public void SendMessage (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessage(methodName, value, options); }
		public void SendMessage (string methodName, SendMessageOptions options) { go.SendMessage(methodName, options); }
		public void SendMessageUpwards (string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { go.SendMessageUpwards(methodName, value, options); }
		public void SendMessageUpwards (string methodName, SendMessageOptions options) { go.SendMessageUpwards(methodName, options); }
	}

	public class Behaviour : Component
	{
		internal bool isEnabled = true, awoken, started;
		public bool enabled {
			get { return isEnabled; }
			set {
				if (isEnabled == value) return;
				isEnabled = value;
				if (awoken && go.Live) Engine.Call(this, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		public Coroutine StartCoroutine (IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal double wakeAt;
		internal int steppedIn;
	}

	public sealed class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds (float seconds) { this.seconds = seconds; }
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentT;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		public Transform parent {
			get { return parentT; }
			// World position and rotation are kept, but localScale is left as it was; Unity's
			// parent setter also adjusts scale to keep the world size.
			set {
				Vector3 p = position;
				Quaternion r = rotation;
				if (parentT) parentT.children.Remove(this);
				parentT = value;
				if (value) value.children.Add(this);
				position = p;
				rotation = r;
			}
		}
		public Vector3 position {
			// Parent scale plays no part here, whereas Unity scales localPosition by the parents'
			// scale.
			get { return parentT ? parentT.position + parentT.rotation * localPosition : localPosition; }
			set { localPosition = parentT ? Quaternion.Inverse(parentT.rotation) * (value - parentT.position) : value; }
		}
		public Quaternion rotation {
			get { return parentT ? parentT.rotation * localRotation : localRotation; }
			set { localRotation = parentT ? Quaternion.Inverse(parentT.rotation) * value : value; }
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } set { localRotation = Quaternion.Euler(value.x, value.y, value.z); } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		/// <summary>
		/// Only a direct child with exactly this name matches, so "a/b" finds nothing, while
		/// Unity's FindChild follows slashes down the hierarchy.
		/// </summary>
		public Transform FindChild (string name) { return children.FirstOrDefault(c => c.name == name); }
		public void LookAt (Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
		public IEnumerator GetEnumerator () { return children.ToList().GetEnumerator(); }
	}

	/// <summary>The frame loop and the scene: what Unity's player does between the scripts.</summary>
	internal static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
		internal static readonly List<KeyValuePair<Object, double>> destroys = new List<KeyValuePair<Object, double>>();
		internal static bool building;
		internal static int frame;
		internal static string pendingScene;
		static HashSet<long> touching = new HashSet<long>();
		static readonly Dictionary<string, MethodInfo[]> methods = new Dictionary<string, MethodInfo[]>();

		internal static List<GameObject> Live () { return objects.Where(g => g.Live).ToList(); }
		static List<MonoBehaviour> Behaviours () { return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }
		internal static List<Collider> Colliders () { return Live().SelectMany(g => g.components.OfType<Collider>()).Where(c => c.enabled && !c.destroyed).ToList(); }

		internal static void Call (Component c, string method) { if (c is MonoBehaviour b) Invoke(b, method, null); }

		/// <summary>Calls the method of that name, public or not, with the value when it takes one.</summary>
		internal static bool Invoke (MonoBehaviour b, string method, object value)
		{
			if (b.destroyed) return false;
			string key = b.GetType().FullName + "." + method;
			if (!methods.TryGetValue(key, out MethodInfo[] found))
				methods[key] = found = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(m => m.Name == method && m.GetParameters().Length <= 1).ToArray();
			MethodInfo target = found.FirstOrDefault(m => m.GetParameters().Length == 1 && value != null && m.GetParameters()[0].ParameterType.IsInstanceOfType(value))
				?? found.FirstOrDefault(m => m.GetParameters().Length == 0);
			if (target == null) return false;
			try {
				if (target.Invoke(b, target.GetParameters().Length == 1 ? new[] { value } : null) is IEnumerator routine)
					b.StartCoroutine(routine);
			}
			catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
			return true;
		}

		internal static void Wake (Component c)
		{
			if (!(c is Behaviour b) || b.awoken) return;
			b.awoken = true;
			Call(b, "Awake");
			if (b.isEnabled && b.go.Live) Call(b, "OnEnable");
		}

		internal static void Activate (GameObject g, bool live)
		{
			foreach (Component c in g.components.ToArray())
				if (live) {
					if (c is Behaviour b && b.awoken) { if (b.isEnabled) Call(b, "OnEnable"); }
					else Wake(c);
				}
				else if (c is Behaviour b && b.awoken && b.isEnabled) Call(b, "OnDisable");
		}

		internal static Coroutine StartCoroutine (MonoBehaviour owner, IEnumerator routine)
		{
			var co = new Coroutine { owner = owner, routine = routine };
			if (Step(co)) coroutines.Add(co);
			return co;
		}

		static bool Step (Coroutine co)
		{
			co.steppedIn = frame;
			try {
				if (!co.routine.MoveNext()) return false;
			}
			catch (Exception e) { Debug.LogError(e); return false; }
			// Any yield other than WaitForSeconds, a yielded Coroutine included, resumes on the
			// next frame; Unity waits for a yielded Coroutine to finish.
			co.wakeAt = co.routine.Current is WaitForSeconds wait ? Time.now + wait.seconds - 1e-6 : 0;
			return true;
		}

		internal static void Frame ()
		{
			frame++;
			// Every frame lasts exactly a thirtieth of a second times timeScale, where Unity
			// measures deltaTime from real frame time.
			Time.deltaTime = Time.timeScale / 30f;
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (b.isEnabled && !b.started && b.go.Live) { b.started = true; Call(b, "Start"); }
			Host.MouseEvents();
			CallStarted("Update");
			foreach (Coroutine co in coroutines.ToArray())
				if (!co.owner || !co.owner.go.Live || (co.steppedIn < frame && Time.now >= co.wakeAt && !Step(co)))
					coroutines.Remove(co);
			Triggers();
			GUI.calls.Clear();
			CallStarted("OnGUI");
			foreach (var pair in destroys.ToArray())
				if (Time.now >= pair.Value - 1e-6) { destroys.Remove(pair); DestroyNow(pair.Key); }
			Input.touches = new Touch[0];
			Input.keys.Clear();
			if (pendingScene != null) Load(pendingScene);
		}

		/// <summary>Calls the method on each enabled behaviour of the scene whose Start has run.</summary>
		static void CallStarted (string method)
		{
			foreach (MonoBehaviour b in Behaviours())
				if (b.isEnabled && b.started && b.go.Live) Call(b, method);
		}

		/// <summary>
		/// Colliders count as spheres of their radius, and a pair with a trigger gets
		/// OnTriggerEnter as soon as they overlap. Unity also needs a Rigidbody on one of them and
		/// sends OnTriggerStay and OnTriggerExit, which never come here.
		/// </summary>
		static void Triggers ()
		{
			var now = new HashSet<long>();
			List<Collider> all = Colliders();
			foreach (Collider a in all)
				foreach (Collider b in all)
					if (a.id < b.id && (a.isTrigger || b.isTrigger) && Vector3.Distance(a.transform.position, b.transform.position) < a.radius + b.radius) {
						long pair = (long)a.id << 32 | (uint)b.id;
						now.Add(pair);
						if (touching.Contains(pair)) continue;
						foreach (MonoBehaviour m in a.go.components.OfType<MonoBehaviour>().ToArray()) Invoke(m, "OnTriggerEnter", b);
						foreach (MonoBehaviour m in b.go.components.OfType<MonoBehaviour>().ToArray()) Invoke(m, "OnTriggerEnter", a);
					}
			touching = now;
		}

		/// <summary>
		/// No OnDestroy is called here, though Unity calls it on destroyed scripts whose object had
		/// been active.
		/// </summary>
		static void DestroyNow (Object obj)
		{
			if (!obj) return;
			if (obj is GameObject g) {
				foreach (GameObject d in g.Tree().ToList()) {
					if (d.Live) Activate(d, false);
					d.destroyed = true;
					d.components.ForEach(c => c.destroyed = true);
					objects.Remove(d);
				}
				if (g.transform.parentT) g.transform.parentT.children.Remove(g.transform);
			}
			else if (obj is Component c && !(c is Transform)) {
				if (c is Behaviour b && b.awoken && b.isEnabled && c.go.Live) Call(b, "OnDisable");
				c.destroyed = true;
				c.go.components.Remove(c);
			}
		}

		internal static void Load (string scene)
		{
			pendingScene = null;
			// The old scene's objects are marked destroyed with no OnDisable or OnDestroy, both of
			// which Unity calls when it unloads a scene.
			foreach (GameObject g in objects) { g.destroyed = true; g.components.ForEach(c => c.destroyed = true); }
			objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			touching.Clear();
			building = true;
			try { Host.Build(scene); }
			finally { building = false; }
			foreach (GameObject g in objects.ToArray())
				if (g.Live) foreach (Component c in g.components.ToArray()) Wake(c);
		}

		/// <summary>
		/// Copies the object with its children and their components' public fields, as Unity copies
		/// what it saves; references into the copied tree point at the copies.
		/// </summary>
		internal static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			var map = new Dictionary<Object, Object>();
			bool wasBuilding = building;
			building = true;
			GameObject copy = CloneTree(source, null, map);
			foreach (var pair in map)
				if (pair.Key is Behaviour b) ((Behaviour)pair.Value).isEnabled = b.isEnabled;
			// Only public, non-readonly fields are copied; Unity also copies private fields marked
			// SerializeField and skips public ones marked NonSerialized.
			foreach (var pair in map)
				if (pair.Key is Component c && !(c is Transform))
					foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public).Where(f => !f.IsInitOnly))
						f.SetValue(pair.Value, Remap(f.GetValue(c), map));
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			building = wasBuilding;
			if (!building)
				foreach (GameObject g in copy.Tree().ToList())
					if (g.Live) foreach (Component c in g.components.ToArray()) Wake(c);
			return map[original];
		}

		static GameObject CloneTree (GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			var g = new GameObject(source.name) { tag = source.tag, layer = source.layer, active = source.active };
			map[source] = g;
			map[source.transform] = g.transform;
			g.transform.parentT = parent;
			if (parent) parent.children.Add(g.transform);
			g.transform.localPosition = source.transform.localPosition;
			g.transform.localRotation = source.transform.localRotation;
			g.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Skip(1)) {
				var copy = (Component)Activator.CreateInstance(c.GetType());
				copy.go = g;
				g.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children)
				CloneTree(child.gameObject, g.transform, map);
			return g;
		}

		static object Remap (object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object copy)) return copy;
			if (!(value is Array array)) return value;
			var copied = (Array)array.Clone();
			for (int i = 0; i < copied.Length; i++) copied.SetValue(Remap(array.GetValue(i), map), i);
			return copied;
		}
	}
}
