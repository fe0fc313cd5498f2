// Stand-in for the Unity engine, host side (not Unity's API): what the Unity player and its input
// would do. The host registers scene builders, loads scenes, runs frames and feeds input.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public static class Host
	{
		static readonly Dictionary<string, System.Action> builders = new Dictionary<string, System.Action>();
		static readonly Dictionary<GameObject, List<System.Action>> wires = new Dictionary<GameObject, List<System.Action>>();
		static GameObject mouseTarget;
		/// <summary>Every line that the game logged.</summary>
		public static readonly List<string> Logs = new List<string>();
		/// <summary>Called with each line as it is logged.</summary>
		public static System.Action<string> Print;
		/// <summary>Set once the game has called Application.Quit.</summary>
		public static bool Quit;
		public static string Scene { get; private set; }
		/// <summary>The active objects of the scene.</summary>
		public static List<GameObject> Objects { get { return Engine.Live(); } }
		/// <summary>The last frame's immediate-mode GUI calls.</summary>
		public static List<GuiCall> Gui { get { return GUI.calls; } }

		public static void Register (string scene, System.Action build) { builders[scene] = build; }
		internal static bool Has (string scene) { return builders.ContainsKey(scene); }
		internal static void Write (string line) { Logs.Add(line); Print?.Invoke(line); }
		internal static void Build (string scene)
		{
			Scene = scene;
			GUI.calls.Clear();
			wires.Clear();
			builders[scene]();
		}

		/// <summary>Replaces the scene at once by the one built under that name.</summary>
		public static void Load (string scene)
		{
			Application.LoadLevel(scene);
			if (Engine.pendingScene != null) Engine.Load(scene);
		}

		/// <summary>Takes a built object out of the scene: an asset for Instantiate to copy.</summary>
		public static GameObject Prefab (GameObject go)
		{
			foreach (GameObject g in go.Tree()) { g.asset = true; Engine.objects.Remove(g); }
			return go;
		}

		/// <summary>What a uGUI button calls when it is clicked.</summary>
		public static void Wire (GameObject button, System.Action handler)
		{
			if (!wires.ContainsKey(button)) wires[button] = new List<System.Action>();
			wires[button].Add(handler);
		}

		public static void Frame () { Engine.Frame(); }
		public static void Run (float seconds)
		{
			for (int i = 0; i < System.Math.Round(seconds * 30); i++) Engine.Frame();
		}

		/// <summary>A press and release on the active object of that name, or on the IMGUI button with that label.</summary>
		public static bool Click (string name)
		{
			GameObject target = GameObject.Find(name);
			GuiCall button = GUI.calls.LastOrDefault(c => c.kind == "Button" && c.text == name);
			if (!target && button == null) { Debug.LogError("Nothing to click named " + name); return false; }
			mouseTarget = target;
			if (!target) GUI.click = button.rect.center;
			Engine.Frame();
			GUI.click = null;
			return true;
		}

		internal static void MouseEvents ()
		{
			GameObject target = mouseTarget;
			mouseTarget = null;
			if (!target) return;
			foreach (string message in new[] { "OnMouseEnter", "OnMouseDown", "OnMouseUp" })
				target.SendMessage(message, SendMessageOptions.DontRequireReceiver);
			if (wires.TryGetValue(target, out List<System.Action> handlers))
				foreach (System.Action handler in handlers.ToArray())
					try { handler(); }
					catch (System.Exception e) { Debug.LogError(e); }
		}

		/// <summary>A touch that begins, then ends, on the GUITexture of the active object of that name.</summary>
		public static bool Tap (string name)
		{
			GameObject target = GameObject.Find(name);
			if (!target || !target.GetComponent<GUITexture>()) { Debug.LogError("No button to touch named " + name); return false; }
			Vector2 at = target.GetComponent<GUITexture>().screenRect.center;
			foreach (TouchPhase phase in new[] { TouchPhase.Began, TouchPhase.Ended }) {
				Input.touches = new[] { new Touch { position = at, phase = phase } };
				Engine.Frame();
			}
			return true;
		}

		/// <summary>The key held down for one frame.</summary>
		public static void Key (KeyCode key)
		{
			Input.keys.Add(key);
			Engine.Frame();
		}
	}
}
