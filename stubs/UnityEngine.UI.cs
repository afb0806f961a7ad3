// Stand-in for Unity's UI (UnityEngine.UI): the members that src/ calls; nothing is drawn.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class InputField : Component
	{
		/// <summary>The Text that shows what the field holds.</summary>
		public Text textComponent;
		public TouchScreenKeyboardType keyboardType;
		public string text
		{
			get => textComponent.text;
			set => textComponent.text = value;
		}
	}
}
