// Stand-in for Unity's UI and event system (UnityEngine.UI, UnityEngine.EventSystems): the widgets'
// state that src/ sets and reads; nothing is drawn. A host delivers a tap by calling OnPointerClick.
namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text = "";
	}

	public class Image : Component
	{
		public float fillAmount = 1;
		public Sprite sprite;
	}

	public class Button : Component
	{
		public bool interactable = true;
	}

	public class Slider : Component
	{
		public float value;
	}
}

namespace UnityEngine.EventSystems
{
	public interface IPointerClickHandler
	{
		void OnPointerClick (PointerEventData eventData);
	}

	public class PointerEventData { }
}
