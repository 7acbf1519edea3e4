// Stands in for Unity's uGUI (UnityEngine.UI), UnityEvent (UnityEngine.Events) and EventTrigger
// (UnityEngine.EventSystems): components that hold what the code sets and the listeners it adds.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.Events;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    /// <summary>Base of the events; Instantiate gives copies fresh, listener-free events.</summary>
    public abstract class UnityEventBase
    {
    }

    /// <summary>
    /// The calls the scene file wires (persistent, each named by its tap "Type.Method [arg]"), then
    /// the listeners the code adds, called in that order by Invoke.
    /// </summary>
    public class UnityEvent : UnityEventBase
    {
        internal readonly List<KeyValuePair<string, UnityAction>> persistent = new List<KeyValuePair<string, UnityAction>>();
        private readonly List<UnityAction> calls = new List<UnityAction>();

        public void AddListener(UnityAction call) { calls.Add(call); }

        internal int ListenerCount { get { return persistent.Count + calls.Count; } }

        public void Invoke()
        {
            foreach (UnityAction call in persistent.Select(p => p.Value).Concat(calls).ToArray())
            {
                call();
            }
        }
    }

    /// <summary>A list of one-argument listeners called in order by Invoke.</summary>
    public class UnityEvent<T0> : UnityEventBase
    {
        private readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call) { calls.Add(call); }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public enum EventTriggerType
    {
        PointerUp = 3,
        PointerClick = 4,
        Drag = 5
    }

    public class BaseEventData
    {
    }

    public class PointerEventData : BaseEventData
    {
    }

    /// <summary>Listeners per pointer event; delegates (the first uGUI name) and triggers are one list.</summary>
    public class EventTrigger : MonoBehaviour
    {
        public class TriggerEvent : UnityEvent<BaseEventData>
        {
        }

        public class Entry
        {
            public EventTriggerType eventID = EventTriggerType.PointerClick;
            public TriggerEvent callback = new TriggerEvent();
        }

        private List<Entry> entries = new List<Entry>();

        public List<Entry> triggers
        {
            get { return entries; }
            set { entries = value; }
        }

        public List<Entry> delegates
        {
            get { return entries; }
            set { entries = value; }
        }
    }
}

namespace UnityEngine.UI
{
    /// <summary>Something drawn: colour and rect.</summary>
    public abstract class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform { get { return (RectTransform)transform; } }
    }

    public class Image : Graphic
    {
        public Sprite sprite;
    }

    public class Text : Graphic
    {
        private string content = "";

        public string text
        {
            get { return content; }
            set { content = value ?? ""; }
        }

        public FontStyle fontStyle = FontStyle.Normal;
    }

    /// <summary>A control that can be made non-interactable.</summary>
    public class Selectable : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        public ButtonClickedEvent onClick = new ButtonClickedEvent();
    }

    public class InputField : Selectable
    {
        public class SubmitEvent : UnityEvent<string>
        {
        }

        private string content = "";

        public SubmitEvent onEndEdit = new SubmitEvent();

        public string text
        {
            get { return content; }
            set { content = value ?? ""; }
        }
    }

    public class Scrollbar : Selectable
    {
        private float position;

        public float value
        {
            get { return position; }
            set { position = Mathf.Clamp01(value); }
        }
    }

    public class Toggle : Selectable
    {
    }
}
