// Stand-in for the Unity engine (not Unity's code): art, sound, animation, the old GUI and the
// sphere colliders. Nothing is drawn and no sound is heard; what the scripts set is kept.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Texture : Object { }
	/// <summary>A blank placeholder that has just a name.</summary>
	public class Texture2D : Texture { }
	public class Sprite : Object { }
	public class Material : Object { }
	public class AudioClip : Object
	{
		public float length;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		/// <summary>The first enabled camera tagged MainCamera in the scene.</summary>
		public static Camera main { get { return Engine.Live().Where(g => g.tag == "MainCamera").Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c && c.enabled); } }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		double playedAt = double.MinValue;

		/// <summary>Plays the clip, unless this source or its object is off.</summary>
		public void Play () { if (enabled && gameObject.activeInHierarchy && clip) playedAt = Time.now; }
		public void PlayOneShot (AudioClip clip) { }
		public bool isPlaying { get { return clip && Time.now < playedAt + clip.length; } }
		/// <summary>Plays the clip from a new object at that point, which is removed when the clip ends.</summary>
		public static void PlayClipAtPoint (AudioClip clip, Vector3 position)
		{
			if (!clip) return;
			var g = new GameObject("One shot audio");
			g.transform.position = position;
			var source = g.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Destroy(g, clip.length);
		}
	}

	public enum WrapMode { Default = 0, Once = 1, Loop = 2 }

	public class AnimationState
	{
		public float speed = 1;
		public WrapMode wrapMode;
	}

	public class Animation : Behaviour
	{
		readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
		string playing;

		public AnimationState this[string name] { get { return states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState(); } }
		public bool Play (string name) { playing = name; return true; }
		public bool IsPlaying (string name) { return playing == name; }
	}

	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset;

		/// <summary>Its rect on screen: the transform's x and y as a fraction of the screen, plus pixelInset.</summary>
		public Rect screenRect { get { return new Rect(transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height); } }
		public bool HitTest (Vector2 screenPosition) { return screenRect.Contains(screenPosition); }
	}

	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }

	public class GUIStyle
	{
		public int fontSize;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle label = new GUIStyle();
	}

	/// <summary>One call of the immediate-mode GUI, kept so that the host can show it.</summary>
	public class GuiCall
	{
		public string kind, text;
		public Rect rect;
		public Color color;
		public override string ToString () { return kind + " '" + text + "' at " + rect.x + "," + rect.y + " alpha " + color.a.ToString("0.00"); }
	}

	public static class GUI
	{
		internal static readonly List<GuiCall> calls = new List<GuiCall>();
		internal static Vector2? click;
		public static Color color = Color.white;
		public static int depth;
		public static GUISkin skin = new GUISkin();

		static void Record (string kind, Rect rect, string text) { calls.Add(new GuiCall { kind = kind, rect = rect, text = text, color = color }); }
		public static void Box (Rect position, string text) { Record("Box", position, text); }
		public static void Label (Rect position, string text) { Record("Label", position, text); }
		public static void DrawTexture (Rect position, Texture image) { Record("DrawTexture", position, image ? image.name : ""); }
		/// <summary>True when the host clicked inside it in this frame.</summary>
		public static bool Button (Rect position, string text)
		{
			Record("Button", position, text);
			return click.HasValue && position.Contains(click.Value);
		}
	}

	/// <summary>A sphere of radius around its object's position.</summary>
	public class Collider : Behaviour
	{
		public float radius = 0.5f;
		public bool isTrigger;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		public const int DefaultRaycastLayers = ~(1 << 2);

		/// <summary>The nearest collider on the ray in the mask's layers; a sphere that holds the origin is not hit.</summary>
		public static bool Raycast (Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance = Mathf.Infinity, int layerMask = DefaultRaycastLayers)
		{
			hitInfo = new RaycastHit { distance = Mathf.Infinity };
			Vector3 d = direction.normalized;
			foreach (Collider c in Engine.Colliders()) {
				Vector3 offset = origin - c.transform.position;
				float b = Vector3.Dot(offset, d), inside = offset.sqrMagnitude - c.radius * c.radius, disc = b * b - inside;
				if ((layerMask & 1 << c.gameObject.layer) == 0 || inside <= 0 || disc < 0) continue;
				float t = -b - (float)System.Math.Sqrt(disc);
				if (t >= 0 && t <= maxDistance && t < hitInfo.distance)
					hitInfo = new RaycastHit { collider = c, point = origin + d * t, distance = t };
			}
			return hitInfo.collider;
		}
	}
}
