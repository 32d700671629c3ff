// Stand-in for the Unity engine (UnityEngine.UI and UnityEngine.Events), written for this game: Text, Image, Button and UnityEvent.
using System;
using System.Collections.Generic;

namespace UnityEngine.UI
{
    /// <summary>What Text, Image and TextMeshProUGUI share.</summary>
    public class Graphic : Behaviour
    {
        public Color color { get; set; } = new Color(1f, 1f, 1f, 1f);
    }

    public class Text : Graphic
    {
        static readonly Font DefaultFont = new Font { name = "Arial" };

        public string text { get; set; } = "";
        public Font font { get; set; } = DefaultFont;
    }

    public class Image : Graphic
    {
        public Sprite sprite { get; set; }
    }

    public class Button : Behaviour
    {
        public class ButtonClickedEvent : Events.UnityEvent { }

        public bool interactable { get; set; } = true;
        public ButtonClickedEvent onClick { get; set; } = new ButtonClickedEvent();
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        List<UnityAction> listeners = new();

        public void AddListener(UnityAction call) => listeners.Add(call);

        /// <summary>Calls every listener; one that throws is reported and the others still run.</summary>
        public void Invoke()
        {
            foreach (UnityAction listener in listeners.ToArray())
            {
                try { listener(); }
                catch (Exception e) { Host.ReportException(e); }
            }
        }

        internal UnityEvent CopyWith(Func<object, object> copyListener)
        {
            var copy = (UnityEvent)MemberwiseClone();
            copy.listeners = listeners.ConvertAll(listener => (UnityAction)copyListener(listener));
            return copy;
        }
    }
}
