// Stand-in for Unity's UI package (not the package itself): the parts whose state the scripts set.
namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = string.Empty;
		public Color color;
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1f;
	}

	public class RawImage : Behaviour
	{
		public Texture texture;
		public Color color;
	}

	public class Slider : Behaviour
	{
		public float value;
	}
}
