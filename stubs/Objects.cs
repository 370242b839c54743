// Stand-in for the Unity engine's object model (UnityEngine): Object with the engine's null,
// GameObject, Component, Behaviour, MonoBehaviour and Transform. It runs the scripts' messages on
// simulated frames (see Engine.cs); there is no renderer, physics solver or audio device.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Imitates the engine's object model: a destroyed object equals null, Destroy only queues the
	/// object for the engine, and scripts' methods are found by name through reflection and cached
	/// per type.
	/// </summary>
	public class Object
	{
		string m_Name = string.Empty;
		[NonSerialized] internal bool m_Destroyed;
		[NonSerialized] internal bool m_PendingDestroy;

		public virtual string name { get { return m_Name; } set { m_Name = value; } }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.m_Destroyed; }
		/// <summary>A destroyed object equals null, as in the engine.</summary>
		public static bool operator ==(Object a, Object b)
		{
			bool an = IsNull(a), bn = IsNull(b);
			return an || bn ? an && bn : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }

		public static void Destroy(Object o)
		{
			if (IsNull(o)) return;
			o.m_PendingDestroy = true;
			Engine.s_PendingDestroy.Add(o);
		}
		public static void DestroyObject(Object o) { Destroy(o); }
		public static void DestroyImmediate(Object o) { Engine.DestroyNow(o); }

		public static void DontDestroyOnLoad(Object o)
		{
			GameObject go = o as GameObject ?? (o as Component)?.gameObject;
			if (go != null) go.transform.root.gameObject.m_KeepOnLoad = true;
		}

		/// <summary>
		/// Only GameObjects can be cloned here, because a component passed in fails the cast; Unity
		/// instead clones the component's GameObject and returns the copied component.
		/// </summary>
		public static Object Instantiate(Object original) { return Engine.Clone((GameObject)original); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.s_Objects.ToArray())
				if (go.activeInHierarchy)
					foreach (Component c in go.m_Components)
						if (type.IsInstanceOfType(c) && c) return c;
			return null;
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_Components = new List<Component>();
		internal bool m_Active = true;
		internal bool m_KeepOnLoad;
		readonly Transform m_Transform;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			m_Transform = new Transform();
			m_Transform.m_GameObject = this;
			Engine.s_Objects.Add(this);
		}

		public Transform transform { get { return m_Transform; } }
		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return m_Active; } }
		public bool activeInHierarchy
		{
			get { return m_Active && !m_Destroyed && (m_Transform.parent == null || m_Transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Awake on first activation, then OnEnable; OnDisable on hide; children follow.</summary>
		public void SetActive(bool value)
		{
			if (m_Active == value) return;
			bool was = activeInHierarchy;
			m_Active = value;
			if (was != activeInHierarchy && !Engine.s_Building) Engine.ActivationChanged(this, !was);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			Attach(c);
			if (c is MonoBehaviour mb) Engine.Added(mb);
			return c;
		}
		internal void Attach(Component c)
		{
			c.m_GameObject = this;
			m_Components.Add(c);
		}

		public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }
		public Component GetComponent(Type type)
		{
			foreach (Component c in m_Components) if (type.IsInstanceOfType(c) && !c.m_Destroyed) return c;
			return null;
		}
		public T[] GetComponents<T>() { return m_Components.Where(c => !c.m_Destroyed).OfType<T>().ToArray(); }

		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Animation animation { get { return GetComponent<Animation>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }

		/// <summary>Calls the method on every script of this object that has it, private ones too.</summary>
		public void SendMessage(string method) { SendMessage(method, null); }
		/// <summary>
		/// A method that no script has is skipped silently, whereas Unity's SendMessage reports an
		/// error for a missing receiver by default.
		/// </summary>
		public void SendMessage(string method, object value)
		{
			foreach (MonoBehaviour mb in m_Components.OfType<MonoBehaviour>().ToArray())
				if (!mb.m_Destroyed) mb.Call(method, value);
		}

		public static GameObject Find(string name)
		{
			return Engine.s_Objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}
		public static GameObject FindWithTag(string tag)
		{
			return Engine.s_Objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		[NonSerialized] internal GameObject m_GameObject;
		public GameObject gameObject { get { return m_GameObject; } }
		public Transform transform { get { return m_GameObject.transform; } }
		public override string name { get { return m_GameObject.name; } set { m_GameObject.name = value; } }
		public T GetComponent<T>() { return m_GameObject.GetComponent<T>(); }
		public GUIText guiText { get { return m_GameObject.guiText; } }
		public AudioSource audio { get { return m_GameObject.audio; } }
	}

	public class Behaviour : Component
	{
		bool m_Enabled = true;
		/// <summary>
		/// Setting enabled only stores the flag, whereas Unity also calls OnEnable or OnDisable on
		/// the script.
		/// </summary>
		public bool enabled { get { return m_Enabled; } set { m_Enabled = value; } }
	}

	public class MonoBehaviour : Behaviour
	{
		[NonSerialized] internal bool m_Awoken, m_Started;
		static readonly Dictionary<(Type, string), MethodInfo> s_Methods = new Dictionary<(Type, string), MethodInfo>();

		internal bool Live
		{
			get { return !m_Destroyed && !m_PendingDestroy && m_Awoken && enabled && gameObject.activeInHierarchy; }
		}

		internal static MethodInfo FindMethod(Type type, string name)
		{
			if (s_Methods.TryGetValue((type, name), out MethodInfo m)) return m;
			for (Type t = type; t != null && m == null; t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			return s_Methods[(type, name)] = m;
		}

		internal void Call(string method, object value = null)
		{
			MethodInfo m = FindMethod(GetType(), method);
			if (m == null) return;
			try
			{
				m.Invoke(this, m.GetParameters().Length == 0 ? null : new[] { value });
			}
			catch (TargetInvocationException e)
			{
				System.Runtime.ExceptionServices.ExceptionDispatchInfo.Capture(e.InnerException).Throw();
				throw;
			}
		}

		public void Invoke(string method, float seconds) { Engine.s_Invokes.Add(new Engine.Pending(this, method, Time.s_Time + seconds)); }

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { m_Owner = this, m_Routine = routine };
			Engine.s_Coroutines.Add(c);
			c.Step();
			return c;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public sealed class Coroutine
	{
		internal MonoBehaviour m_Owner;
		internal IEnumerator m_Routine;
		internal double m_ResumeAt;
		internal int m_Frame;
		internal bool m_Done;

		internal void Step()
		{
			m_Frame = Time.s_Frame;
			if (!m_Routine.MoveNext()) { m_Done = true; return; }
			m_ResumeAt = Time.s_Time + (m_Routine.Current is WaitForSeconds w ? w.m_Seconds : 0f);
		}
	}

	public class WaitForSeconds
	{
		internal float m_Seconds;
		public WaitForSeconds(float seconds) { m_Seconds = seconds; }
	}

	/// <summary>World position is the parent's world position plus the local position.</summary>
	public class Transform : Component
	{
		internal Vector3 m_LocalPosition;
		internal Quaternion m_LocalRotation = Quaternion.identity;
		internal Vector3 m_LocalScale = Vector3.one;
		Transform m_Parent;
		internal readonly List<Transform> m_Children = new List<Transform>();

		public Transform parent
		{
			get { return m_Parent; }
			set
			{
				Vector3 world = position;
				m_Parent?.m_Children.Remove(this);
				m_Parent = value;
				m_Parent?.m_Children.Add(this);
				position = world;
			}
		}
		public Transform root { get { return m_Parent == null ? this : m_Parent.root; } }
		public Vector3 localPosition { get { return m_LocalPosition; } set { m_LocalPosition = value; } }
		public Vector3 position
		{
			// Parent rotation and scale are ignored, so world position is a plain sum, unlike
			// Unity's full parent transform.
			get { return m_Parent == null ? m_LocalPosition : m_Parent.position + m_LocalPosition; }
			set { m_LocalPosition = m_Parent == null ? value : value - m_Parent.position; }
		}
		public Quaternion rotation
		{
			get { return m_Parent == null ? m_LocalRotation : m_Parent.rotation * m_LocalRotation; }
			set
			{
				Quaternion p = m_Parent == null ? Quaternion.identity : m_Parent.rotation;
				m_LocalRotation = new Quaternion(-p.x, -p.y, -p.z, p.w) * value;
			}
		}
		public Vector3 eulerAngles { get { return rotation.eulerAngles; } set { rotation = Quaternion.Euler(value); } }
		public Vector3 localEulerAngles { get { return m_LocalRotation.eulerAngles; } set { m_LocalRotation = Quaternion.Euler(value); } }
		public Vector3 localScale { get { return m_LocalScale; } set { m_LocalScale = value; } }
		public Vector3 forward { get { return rotation * Vector3.forward; } }

		public void LookAt(Transform target) { rotation = Quaternion.LookRotation(target.position - position); }
		/// <summary>Moves along the transform's own rotation.</summary>
		public void Translate(Vector3 by) { position = position + rotation * by; }
	}

	[AttributeUsage(AttributeTargets.Field)] public sealed class SerializeField : Attribute { }
	[AttributeUsage(AttributeTargets.Field)] public sealed class HideInInspector : Attribute { }
	[AttributeUsage(AttributeTargets.Field)]
	public sealed class Space : Attribute { public Space(float height) { } }
}
