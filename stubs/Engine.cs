// Stand-in for the Unity engine's player loop (UnityEngine). Stand-in only, not engine API: the host
// registers scene builders here and runs simulated frames of 1/60 s. Each frame: Start, Update,
// Invoke, coroutines, contact (OnCollisionStay/Exit in place of physics), LateUpdate, OnGUI, then
// the deferred destroys and the scene load asked for during the frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public const float FrameTime = 1f / 60f;
		/// <summary>Where every printed line goes, already stamped with the simulated time.</summary>
		public static Action<string> Output = Console.WriteLine;

		internal static List<GameObject> s_Objects = new List<GameObject>();
		internal static List<MonoBehaviour> s_Behaviours = new List<MonoBehaviour>();
		internal static List<MonoBehaviour> s_AwakeQueue = new List<MonoBehaviour>();
		internal static List<Object> s_PendingDestroy = new List<Object>();
		internal static List<Pending> s_Invokes = new List<Pending>();
		internal static List<Coroutine> s_Coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> s_Contacts = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<string, Action> s_Scenes = new Dictionary<string, Action>();
		internal static bool s_Building;
		internal static string s_SceneToLoad;

		internal sealed class Pending
		{
			public MonoBehaviour m_Owner; public string m_Method; public double m_At;
			public Pending(MonoBehaviour owner, string method, double at) { m_Owner = owner; m_Method = method; m_At = at; }
		}

		public static IEnumerable<GameObject> Objects { get { return s_Objects.Where(g => g); } }

		public static void RegisterScene(string name, Action builder) { s_Scenes[name] = builder; }

		/// <summary>Forgets every object, saved value, timer and input: a fresh start of the player.</summary>
		public static void Reset()
		{
			s_Objects = new List<GameObject>();
			s_Behaviours = new List<MonoBehaviour>();
			s_AwakeQueue = new List<MonoBehaviour>();
			s_PendingDestroy = new List<Object>();
			s_Invokes = new List<Pending>();
			s_Coroutines = new List<Coroutine>();
			s_Contacts = new HashSet<(Collider, Collider)>();
			s_Scenes.Clear();
			s_Building = false;
			s_SceneToLoad = null;
			Time.Reset();
			Input.Clear();
			PlayerPrefs.s_Values.Clear();
			Application.loadedLevelName = string.Empty;
			Random.s_Random = new System.Random(7);
			Prime31.AdMobAndroid.s_Loaded = false;
			Advertisements.Advertisement.isInitialized = false;
		}

		public static void Print(string line) { Output(string.Format("[{0,6:0.00}] {1}", Time.s_RealTime, line)); }

		/// <summary>Turns an object built in a scene into a prefab asset: out of the scene, copied by Instantiate.</summary>
		public static void MakePrefab(GameObject go)
		{
			foreach (GameObject g in Tree(go))
			{
				s_Objects.Remove(g);
				foreach (MonoBehaviour mb in g.m_Components.OfType<MonoBehaviour>()) { s_Behaviours.Remove(mb); s_AwakeQueue.Remove(mb); }
			}
		}

		static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform child in go.transform.m_Children.ToArray())
				foreach (GameObject g in Tree(child.gameObject)) yield return g;
		}

		internal static void Added(MonoBehaviour mb)
		{
			s_Behaviours.Add(mb);
			if (s_Building) s_AwakeQueue.Add(mb);
			else if (mb.gameObject.activeInHierarchy) Wake(mb);
		}

		static void Wake(MonoBehaviour mb)
		{
			if (!mb.m_Awoken) { mb.m_Awoken = true; mb.Call("Awake"); }
			if (mb.enabled && mb.gameObject.activeInHierarchy && !mb.m_Destroyed) mb.Call("OnEnable");
		}

		internal static void ActivationChanged(GameObject go, bool active)
		{
			foreach (MonoBehaviour mb in go.m_Components.OfType<MonoBehaviour>().ToArray())
			{
				if (mb.m_Destroyed) continue;
				if (active) Wake(mb);
				else if (mb.m_Awoken && mb.enabled) mb.Call("OnDisable");
			}
			foreach (Transform child in go.transform.m_Children.ToArray())
				if (child.gameObject.m_Active) ActivationChanged(child.gameObject, active);
		}

		/// <summary>Builds a scene now: every object first, then Awake and OnEnable in creation order.</summary>
		public static void LoadScene(string name)
		{
			if (!s_Scenes.TryGetValue(name, out Action builder)) { Print("no scene " + name); return; }
			foreach (GameObject go in s_Objects.Where(g => g.transform.parent == null && !g.m_KeepOnLoad).ToArray())
				DestroyNow(go);
			Application.loadedLevelName = name;
			Print("scene " + name);
			s_Building = true;
			try { builder(); }
			finally { s_Building = false; }
			List<MonoBehaviour> queue = s_AwakeQueue;
			s_AwakeQueue = new List<MonoBehaviour>();
			foreach (MonoBehaviour mb in queue)
				if (!mb.m_Destroyed && !mb.m_Awoken && mb.gameObject.activeInHierarchy) Wake(mb);
		}

		internal static void DestroyNow(Object o)
		{
			if (o == null) return;
			if (o is GameObject go)
			{
				foreach (Transform child in go.transform.m_Children.ToArray()) DestroyNow(child.gameObject);
				foreach (Component c in go.m_Components.ToArray()) DestroyNow(c);
				go.transform.m_Destroyed = true;
				go.m_Destroyed = true;
				if (go.transform.parent != null) go.transform.parent.m_Children.Remove(go.transform);
				s_Objects.Remove(go);
			}
			else if (o is Component c)
			{
				c.m_Destroyed = true;
				c.gameObject.m_Components.Remove(c);
				if (c is MonoBehaviour mb) s_Behaviours.Remove(mb);
			}
		}

		/// <summary>Copies an object, its children and its components' field values; references into the
		/// copied tree point to the copy.</summary>
		internal static GameObject Clone(GameObject original)
		{
			var map = new Dictionary<Object, Object>();
			var pairs = new List<(Component, Component)>();
			GameObject copy = CloneTree(original, null, map, pairs);
			// The copy's root is always made active here; Unity's Instantiate gives the copy the
			// original's active state.
			copy.m_Active = true;
			foreach ((Component from, Component to) in pairs)
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (!f.IsNotSerialized) f.SetValue(to, Remap(f.GetValue(from), map));
			foreach ((Component from, Component to) in pairs)
				if (to is MonoBehaviour mb) Added(mb);
			return copy;
		}

		static GameObject CloneTree(GameObject src, Transform parent, Dictionary<Object, Object> map, List<(Component, Component)> pairs)
		{
			GameObject dst = new GameObject(parent == null ? src.name + "(Clone)" : src.name) { tag = src.tag, m_Active = src.m_Active };
			dst.transform.parent = parent;
			dst.transform.m_LocalPosition = src.transform.m_LocalPosition;
			dst.transform.m_LocalRotation = src.transform.m_LocalRotation;
			dst.transform.m_LocalScale = src.transform.m_LocalScale;
			map[src] = dst;
			map[src.transform] = dst.transform;
			foreach (Component c in src.m_Components)
			{
				Component d = (Component)Activator.CreateInstance(c.GetType());
				dst.Attach(d);
				map[c] = d;
				pairs.Add((c, d));
			}
			foreach (Transform child in src.transform.m_Children) CloneTree(child.gameObject, dst.transform, map, pairs);
			return dst;
		}

		static object Remap(object value, Dictionary<Object, Object> map)
		{
			if (value is Object o && map.TryGetValue(o, out Object m)) return m;
			if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
			{
				Array copy = (Array)a.Clone();
				for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
				return copy;
			}
			return value;
		}

		/// <summary>Runs one simulated frame with the input that Input holds, then clears the input.</summary>
		public static void Frame()
		{
			Time.Advance();
			MonoBehaviour[] all = s_Behaviours.ToArray();
			foreach (MonoBehaviour mb in all)
				if (mb.Live && !mb.m_Started) { mb.m_Started = true; mb.Call("Start"); }
			foreach (MonoBehaviour mb in all)
				if (mb.Live && mb.m_Started) mb.Call("Update");
			foreach (Pending p in s_Invokes.ToArray())
				if (p.m_At <= Time.s_Time + 1e-6)
				{
					s_Invokes.Remove(p);
					if (!p.m_Owner.m_Destroyed) p.m_Owner.Call(p.m_Method);
				}
			foreach (Coroutine c in s_Coroutines.ToArray())
			{
				if (c.m_Done || c.m_Owner.m_Destroyed || !c.m_Owner.gameObject.activeInHierarchy) { s_Coroutines.Remove(c); continue; }
				if (c.m_ResumeAt <= Time.s_Time + 1e-6 && c.m_Frame < Time.s_Frame) c.Step();
			}
			Contact();
			foreach (MonoBehaviour mb in all)
				if (mb.Live && mb.m_Started) mb.Call("LateUpdate");
			foreach (MonoBehaviour mb in all)
				if (mb.Live && mb.m_Started) mb.Call("OnGUI");
			foreach (Object o in s_PendingDestroy.ToArray()) DestroyNow(o);
			s_PendingDestroy.Clear();
			Input.Clear();
			if (s_SceneToLoad != null)
			{
				string scene = s_SceneToLoad;
				s_SceneToLoad = null;
				LoadScene(scene);
			}
		}

		/// <summary>Two enabled colliders touch while their spheres overlap.</summary>
		static void Contact()
		{
			Collider[] colliders = s_Objects.Where(g => g.activeInHierarchy)
				.Select(g => g.GetComponent<Collider>()).Where(c => c != null && c.enabled).ToArray();
			var now = new HashSet<(Collider, Collider)>();
			// Every pair of enabled sphere colliders is tested, with or without a Rigidbody,
			// whereas Unity sends collision messages only when one of the pair has a non-kinematic
			// Rigidbody.
			for (int i = 0; i < colliders.Length; i++)
				for (int j = i + 1; j < colliders.Length; j++)
					if (Vector3.Distance(colliders[i].transform.position, colliders[j].transform.position) < colliders[i].radius + colliders[j].radius)
						now.Add((colliders[i], colliders[j]));
			foreach ((Collider a, Collider b) in now)
			{
				// A new contact gets OnCollisionStay on its first frame; this stub never sends
				// OnCollisionEnter, which Unity sends when contact begins.
				Touch(a, b, "OnCollisionStay");
				Touch(b, a, "OnCollisionStay");
			}
			foreach ((Collider a, Collider b) in s_Contacts)
				if (!now.Contains((a, b))) { Touch(a, b, "OnCollisionExit"); Touch(b, a, "OnCollisionExit"); }
			s_Contacts = now;
		}

		static void Touch(Collider self, Collider other, string message)
		{
			if (!self) return;
			foreach (MonoBehaviour mb in self.gameObject.m_Components.OfType<MonoBehaviour>().ToArray())
				if (mb.Live) mb.Call(message, new Collision { gameObject = other ? other.gameObject : null });
		}

		/// <summary>OnApplicationQuit to every script, as when the player closes the game.</summary>
		public static void Quit()
		{
			foreach (MonoBehaviour mb in s_Behaviours.ToArray()) if (!mb.m_Destroyed) mb.Call("OnApplicationQuit");
		}
	}
}
