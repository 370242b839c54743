// Stand-in for the Unity engine's built-in components and assets (UnityEngine). They hold the values
// the scripts set and read; nothing is drawn, simulated or played on a device. Art that the project
// does not ship is a blank placeholder Texture.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }
	public class GUIStyle { }
	public class Material { public Texture mainTexture; }
	public class AudioClip : Object { }
	public class AnimationClip : Object { public float length = 1f; }

	/// <summary>A screen overlay. Its rect is made from the world position and local scale (fractions of
	/// the screen) plus the pixel inset.</summary>
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 1f);
		public Rect pixelInset;

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position, s = transform.localScale;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y,
				s.x * Screen.width + pixelInset.width, s.y * Screen.height + pixelInset.height);
		}
		public Rect GetScreenRect(Camera camera) { return GetScreenRect(); }
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public Color color = Color.white;
	}

	public class TextMesh : Component
	{
		public string text = string.Empty;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60f;
		/// <summary>The camera of the active object tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				GameObject go = GameObject.FindWithTag("MainCamera");
				return go == null ? null : go.GetComponent<Camera>();
			}
		}
	}

	public class Light : Behaviour { }

	public class AnimationState { public float speed = 1f; }

	/// <summary>Records the clip it was last asked to play.</summary>
	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> m_States = new Dictionary<string, AnimationState>();
		public string playing { get; private set; }
		public void CrossFade(string clip) { playing = clip; }
		public void CrossFade(string clip, float fadeLength) { playing = clip; }
		public AnimationState this[string clip]
		{
			get
			{
				if (!m_States.TryGetValue(clip, out AnimationState s)) m_States[clip] = s = new AnimationState();
				return s;
			}
		}
	}

	/// <summary>Records whether its clip is playing; there is no audio device.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public void PlayOneShot(AudioClip oneShot) { }
		public void Play() { }
		public void Stop() { }
	}

	/// <summary>A sphere for the stand-in's contact test (see Engine.Contact).</summary>
	public class Collider : Component
	{
		public bool enabled = true;
		public float radius = 0.5f;
	}

	public class Rigidbody : Component { public bool isKinematic; }

	public class Collision { public GameObject gameObject; }
}
