// Stand-in for iTween, a third-party Unity tween library that no package registry serves: a small
// replacement written from the game's calls (MoveTo, MoveBy, FadeTo, ScaleTo and their keys).
using System;
using System.Collections;
using System.Linq;
using UnityEngine;

/// <summary>
/// Tweens one object per component: each call adds an iTween that waits out its delay in Update,
/// then moves, scales or fades from the values it reads at start, and sends oncomplete after
/// removing itself.
/// </summary>
public class iTween : MonoBehaviour
{
	public enum EaseType { linear, easeOutBack, easeInBack, easeOutExpo, easeOutQuart, easeOutSine }

	[NonSerialized] string m_Kind;
	[NonSerialized] Hashtable m_Args;
	[NonSerialized] float m_Time, m_Delay, m_Waited, m_Elapsed;
	[NonSerialized] EaseType m_Ease;
	[NonSerialized] bool m_Running;
	[NonSerialized] Vector3 m_From, m_To;
	[NonSerialized] Vector3[] m_Path;
	[NonSerialized] float m_FromAlpha, m_ToAlpha;

	public static Hashtable Hash(params object[] args)
	{
		Hashtable h = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2) h[args[i]] = args[i + 1];
		return h;
	}

	public static void MoveTo(GameObject target, Hashtable args) { Launch(target, "move", args); }
	public static void MoveBy(GameObject target, Hashtable args) { Launch(target, "moveby", args); }
	public static void FadeTo(GameObject target, Hashtable args) { Launch(target, "fade", args); }
	public static void ScaleTo(GameObject target, Hashtable args) { Launch(target, "scale", args); }

	static void Launch(GameObject target, string kind, Hashtable args)
	{
		iTween t = target.AddComponent<iTween>();
		t.m_Kind = kind;
		t.m_Args = args;
		t.m_Time = Number(args, "time", 1f);
		t.m_Delay = Number(args, "delay", 0f);
		t.m_Ease = args.ContainsKey("easetype") ? (EaseType)args["easetype"] : EaseType.easeOutExpo;
		if (t.m_Delay <= 0f) t.Begin();
	}

	static float Number(Hashtable args, string key, float fallback)
	{
		return args.ContainsKey(key) ? Convert.ToSingle(args[key]) : fallback;
	}

	void Update()
	{
		if (!m_Running)
		{
			m_Waited += Time.deltaTime;
			if (m_Waited < m_Delay) return;
			Begin();
			return;
		}
		m_Elapsed += Time.deltaTime;
		Apply(m_Elapsed >= m_Time ? 1f : m_Elapsed / m_Time);
		if (m_Elapsed >= m_Time) Finish();
	}

	/// <summary>Stops a running tween of the same kind on this object, takes the start values.</summary>
	void Begin()
	{
		m_Running = true;
		foreach (iTween other in gameObject.GetComponents<iTween>().Where(o => o != this && o.m_Running && o.m_Kind == m_Kind).ToArray())
			DestroyImmediate(other);
		string move = m_Kind == "moveby" ? "move" : m_Kind;
		switch (move)
		{
		case "move":
			m_From = transform.position;
			if (m_Args.ContainsKey("path")) m_Path = new[] { m_From }.Concat((Vector3[])m_Args["path"]).ToArray();
			else if (m_Args.ContainsKey("position")) m_To = (Vector3)m_Args["position"];
			else
			{
				Vector3 by = new Vector3(Number(m_Args, "x", 0f), Number(m_Args, "y", 0f), Number(m_Args, "z", 0f));
				m_To = m_Kind == "moveby" ? m_From + by : new Vector3(Number(m_Args, "x", m_From.x), Number(m_Args, "y", m_From.y), Number(m_Args, "z", m_From.z));
			}
			break;
		case "scale":
			m_From = transform.localScale;
			m_To = (Vector3)m_Args["scale"];
			break;
		case "fade":
			m_FromAlpha = Alpha;
			m_ToAlpha = Number(m_Args, "a", 0f);
			break;
		}
		if (m_Time <= 0f) { Apply(1f); Finish(); }
	}

	void Apply(float percent)
	{
		float e = percent >= 1f ? 1f : Ease(m_Ease, percent);
		if (m_Kind == "scale") transform.localScale = percent >= 1f ? m_To : Vector3.LerpUnclamped(m_From, m_To, e);
		else if (m_Kind == "fade") Alpha = percent >= 1f ? m_ToAlpha : m_FromAlpha + (m_ToAlpha - m_FromAlpha) * e;
		else if (m_Path != null) FollowPath(Mathf.Clamp01(e));
		else transform.position = percent >= 1f ? m_To : Vector3.LerpUnclamped(m_From, m_To, e);
	}

	/// <summary>Node to node at a steady speed over the path's whole length.</summary>
	void FollowPath(float percent)
	{
		// Path moves here run in straight legs between the nodes, whereas iTween itself follows a
		// curved spline through them.
		float total = 0f;
		for (int i = 1; i < m_Path.Length; i++) total += Vector3.Distance(m_Path[i - 1], m_Path[i]);
		float left = percent * total;
		for (int i = 1; i < m_Path.Length; i++)
		{
			float leg = Vector3.Distance(m_Path[i - 1], m_Path[i]);
			if (left <= leg || i == m_Path.Length - 1)
			{
				transform.position = Vector3.LerpUnclamped(m_Path[i - 1], m_Path[i], leg <= 0f ? 1f : Mathf.Clamp01(left / leg));
				if (m_Args.ContainsKey("orienttopath") && (bool)m_Args["orienttopath"] && leg > 0f)
					transform.rotation = Quaternion.LookRotation(m_Path[i] - m_Path[i - 1]);
				return;
			}
			left -= leg;
		}
	}

	float Alpha
	{
		get
		{
			if (GetComponent<GUITexture>() is GUITexture g) return g.color.a;
			if (GetComponent<GUIText>() is GUIText t) return t.color.a;
			return GetComponent<TextMesh>() is TextMesh m ? m.color.a : 1f;
		}
		set
		{
			if (GetComponent<GUITexture>() is GUITexture g) g.color = new Color(g.color.r, g.color.g, g.color.b, value);
			if (GetComponent<GUIText>() is GUIText t) t.color = new Color(t.color.r, t.color.g, t.color.b, value);
			if (GetComponent<TextMesh>() is TextMesh m) m.color = new Color(m.color.r, m.color.g, m.color.b, value);
		}
	}

	void Finish()
	{
		DestroyImmediate(this);
		if (!m_Args.ContainsKey("oncomplete")) return;
		GameObject target = m_Args["oncompletetarget"] as GameObject ?? gameObject;
		if (target) target.SendMessage((string)m_Args["oncomplete"], m_Args["oncompleteparams"]);
	}

	static float Ease(EaseType ease, float p)
	{
		const float s = 1.70158f;
		switch (ease)
		{
		case EaseType.easeOutBack: p -= 1f; return p * p * ((s + 1f) * p + s) + 1f;
		case EaseType.easeInBack: return p * p * ((s + 1f) * p - s);
		case EaseType.easeOutExpo: return 1f - (float)Math.Pow(2, -10 * p);
		case EaseType.easeOutQuart: p -= 1f; return 1f - p * p * p * p;
		case EaseType.easeOutSine: return (float)Math.Sin(p * Math.PI / 2);
		default: return p;
		}
	}
}

/// <summary>A named path of nodes in the scene; GetPath returns the nodes of the path with that name.</summary>
public class iTweenPath : MonoBehaviour
{
	public string pathName = string.Empty;
	public Vector3[] nodes = new Vector3[0];

	public static Vector3[] GetPath(string requestedName)
	{
		iTweenPath path = Engine.Objects.Where(g => g.activeInHierarchy)
			.Select(g => g.GetComponent<iTweenPath>()).FirstOrDefault(p => p != null && p.pathName == requestedName);
		return path == null ? null : (Vector3[])path.nodes.Clone();
	}
}
