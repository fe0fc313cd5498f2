// Stand-in for the Unity engine's uGUI (not Unity's code): the text and image components that the
// game's scripts set. Nothing is drawn; the host's `screen` command prints them.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1;
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
	}
}
