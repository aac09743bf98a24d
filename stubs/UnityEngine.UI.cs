// Stand-in for the engine's UI, event, scene and assertion parts (UnityEngine.UI, .EventSystems,
// .Events, .SceneManagement, .Assertions): the members the scripts call. No layout is computed and
// nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    /// <summary>
    /// Imitates the engine's UI controls, pointer events, UnityEvent and scene loading with plain
    /// data and no drawing: a Button click runs its onClick listeners only while interactable and
    /// enabled, ExecuteEvents hands an event to each handler component that is not disabled on an
    /// active target, and a ScrollRect drag shifts its content straight by the pointer's movement.
    /// </summary>
    public class Image : Behaviour
    {
        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>
        /// The alpha CrossFadeAlpha last set; shown at once.
        /// </summary>
        public float alpha { get; private set; } = 1;

        public void CrossFadeAlpha(float alpha, float duration, bool ignoreTimeScale)
        {
            this.alpha = alpha;
        }
    }

    public class Text : Behaviour
    {
        public string text = "";
        public Color color = new Color(0, 0, 0);
        public int fontSize = 14;
        public Font font;
    }

    public class Selectable : Behaviour
    {
        public bool interactable = true;

        public bool IsInteractable()
        {
            return interactable && enabled;
        }
    }

    public class Button : Selectable, IPointerClickHandler
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        readonly ButtonClickedEvent clicked = new ButtonClickedEvent();

        public ButtonClickedEvent onClick { get { return clicked; } }

        public void OnPointerClick(PointerEventData eventData)
        {
            // The pointer button is not checked, unlike Unity, which reacts to a left click only.
            if (IsInteractable()) {
                onClick.Invoke();
            }
        }
    }

    public class Scrollbar : Behaviour
    {
    }

    /// <summary>
    /// A drag moves the content by the pointer's movement along the scrolling axes; no inertia.
    /// </summary>
    public class ScrollRect : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
    {
        public RectTransform content;
        public bool horizontal = true;
        public bool vertical = true;
        public Scrollbar verticalScrollbar;
        /// <summary>
        /// Never changed here, unlike Unity, where drags and inertia update it every frame.
        /// </summary>
        public Vector2 velocity;

        Vector2 pointerStart, contentStart;

        protected virtual void Awake()
        {
        }

        protected virtual void OnEnable()
        {
        }

        protected virtual void Start()
        {
        }

        public virtual void OnBeginDrag(PointerEventData eventData)
        {
            pointerStart = eventData.position;
            contentStart = content.anchoredPosition;
        }

        public virtual void OnDrag(PointerEventData eventData)
        {
            var moved = eventData.position - pointerStart;
            // Content is not held to its bounds, unlike Unity's default elastic movement, which
            // resists dragging past them.
            content.anchoredPosition = contentStart + new Vector2(horizontal ? moved.x : 0, vertical ? moved.y : 0);
        }

        public virtual void OnEndDrag(PointerEventData eventData)
        {
        }
    }

    public class LayoutElement : Behaviour
    {
        public float preferredWidth;
    }

    public class RectOffset
    {
        public int left, right;
    }

    public class HorizontalLayoutGroup : Behaviour
    {
        public RectOffset padding = new RectOffset();
    }

    public class GridLayoutGroup : Behaviour
    {
        public RectOffset padding = new RectOffset();
        public Vector2 cellSize;
        public Vector2 spacing;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler
    {
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
        public Vector2 position;
    }

    public interface IPointerDownHandler : IEventSystemHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }

    public interface IPointerUpHandler : IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }

    public interface IPointerExitHandler : IEventSystemHandler
    {
        void OnPointerExit(PointerEventData eventData);
    }

    public interface IPointerClickHandler : IEventSystemHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public interface IBeginDragHandler : IEventSystemHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler : IEventSystemHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler : IEventSystemHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }

    public static class ExecuteEvents
    {
        public delegate void EventFunction<T>(T handler, BaseEventData eventData);

        /// <summary>
        /// Calls every active, enabled component of the target that implements T.
        /// </summary>
        public static bool Execute<T>(GameObject target, BaseEventData eventData, EventFunction<T> functor) where T : IEventSystemHandler
        {
            if (!target.activeInHierarchy) {
                return false;
            }
            var handlers = target.components.Where(c => !(c is Behaviour) || ((Behaviour)c).enabled).OfType<T>().ToList();
            handlers.ForEach(h => functor(h, eventData));
            return handlers.Count > 0;
        }
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public enum UnityEventCallState
    {
        Off,
        EditorAndRuntime,
        RuntimeOnly,
    }

    /// <summary>
    /// Persistent listeners are the ones a scene sets; they run first, unless switched off.
    /// </summary>
    public class UnityEvent
    {
        readonly List<UnityAction> persistent = new List<UnityAction>();
        readonly List<UnityEventCallState> states = new List<UnityEventCallState>();
        readonly List<UnityAction> runtime = new List<UnityAction>();

        public void AddPersistentListener(UnityAction call)
        {
            persistent.Add(call);
            states.Add(UnityEventCallState.RuntimeOnly);
        }

        public void SetPersistentListenerState(int index, UnityEventCallState state)
        {
            states[index] = state;
        }

        public void AddListener(UnityAction call)
        {
            runtime.Add(call);
        }

        public void Invoke()
        {
            var calls = persistent.Where((c, i) => states[i] != UnityEventCallState.Off).Concat(runtime).ToList();
            calls.ForEach(c => c());
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        /// <summary>
        /// Takes effect at the end of the frame.
        /// </summary>
        public static void LoadScene(string sceneName)
        {
            Engine.LoadScene(sceneName);
        }

        public static Scene GetActiveScene()
        {
            return new Scene { name = Engine.activeScene };
        }
    }
}

namespace UnityEngine.Assertions
{
    // The scripts import this namespace and call nothing in it.
    static class Imported
    {
    }
}
