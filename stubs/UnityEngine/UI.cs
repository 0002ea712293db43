// Stand-in for Unity's UI components (UnityEngine.UI Text, Image, Button, Toggle; CanvasGroup)
// and the EventSystems pointer interfaces, which the host delivers through Host.Pointer*.
namespace UnityEngine
{
	public class CanvasGroup : Component
	{
		public float alpha = 1;
	}
}

namespace UnityEngine.UI
{
	public class Text : Behaviour { public string text = ""; }
	public class Image : Behaviour { }
	public class Button : Behaviour { public bool interactable = true; }
	public class Toggle : Behaviour { public bool isOn; }
}

namespace UnityEngine.EventSystems
{
	public class PointerEventData { public Vector2 position; }
	public interface IPointerDownHandler { void OnPointerDown(PointerEventData eventData); }
	public interface IPointerUpHandler { void OnPointerUp(PointerEventData eventData); }
	public interface IPointerEnterHandler { void OnPointerEnter(PointerEventData eventData); }
	public interface IPointerExitHandler { void OnPointerExit(PointerEventData eventData); }
}
