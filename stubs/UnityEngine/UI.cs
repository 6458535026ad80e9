// Stand-in for Unity's UI and event system (not Unity itself): texts, images, buttons with a
// hover state, and pointer events sent to an object's handlers, written from what the game
// scripts and the example host call.
using System.Linq;

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = string.Empty;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    /// <summary>Lit while the pointer is inside and the button is interactable.</summary>
    public class Button : Behaviour, EventSystems.IPointerEnterHandler, EventSystems.IPointerExitHandler
    {
        public bool interactable = true;
        public bool isPointerInside { get; private set; }

        public bool IsInteractable() { return interactable; }

        public void OnPointerEnter(EventSystems.PointerEventData eventData) { isPointerInside = true; }
        public void OnPointerExit(EventSystems.PointerEventData eventData) { isPointerInside = false; }
    }
}

namespace UnityEngine.EventSystems
{
    public class EventSystem : Behaviour
    {
        public static EventSystem current;
    }

    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    public class PointerEventData : BaseEventData
    {
        public enum InputButton { Left, Right, Middle }

        public InputButton button;

        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }
    }

    public interface IEventSystemHandler { }
    public interface IPointerEnterHandler : IEventSystemHandler { void OnPointerEnter(PointerEventData eventData); }
    public interface IPointerExitHandler : IEventSystemHandler { void OnPointerExit(PointerEventData eventData); }
    public interface IPointerClickHandler : IEventSystemHandler { void OnPointerClick(PointerEventData eventData); }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T>(T handler, BaseEventData eventData);

        public static readonly EventFunction<IPointerEnterHandler> pointerEnterHandler = (h, e) => h.OnPointerEnter((PointerEventData)e);
        public static readonly EventFunction<IPointerExitHandler> pointerExitHandler = (h, e) => h.OnPointerExit((PointerEventData)e);
        public static readonly EventFunction<IPointerClickHandler> pointerClickHandler = (h, e) => h.OnPointerClick((PointerEventData)e);

        /// <summary>Hands the event to every enabled handler of an active object; false if none took it.</summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (!target.activeInHierarchy)
            {
                return false;
            }
            T[] handlers = target.GetComponents<T>().Where(h => ((Behaviour)(object)h).enabled).ToArray();
            foreach (T handler in handlers)
            {
                functor(handler, eventData);
            }
            return handlers.Length > 0;
        }
    }
}
