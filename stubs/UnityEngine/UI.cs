// Stand-in for the Unity engine's UI module: the text and image the game's scripts set. Not
// Unity's code; only what the scripts call.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Image : Behaviour
	{
		public Sprite sprite;
	}
}
