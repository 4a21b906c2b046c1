// Stand-in for Unity's UI (namespace UnityEngine.UI): the values the scripts set, with nothing drawn.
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

	public class Slider : Behaviour
	{
		public float value;
	}
}
