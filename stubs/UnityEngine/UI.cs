// Stand-in for the Unity engine's UI (not the engine itself): the state of the widgets that the
// scripts use, with nothing drawn. A Button's onClick is what the host calls for a click.
using System;

namespace UnityEngine.UI
{
    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public class Image : Graphic
    {
        float fill = 1;
        public float fillAmount { get => fill; set => fill = Mathf.Clamp01(value); }
    }

    public class Text : Graphic
    {
        public string text = "";
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue = 0, maxValue = 1;
        public float value { get => current; set => current = Mathf.Clamp(value, minValue, maxValue); }
    }

    public class Button : Behaviour
    {
        public bool interactable = true;
        public ButtonClickedEvent onClick = new ButtonClickedEvent();

        public class ButtonClickedEvent
        {
            Action listeners;
            public void AddListener(Action call) => listeners += call;
            /// <summary>Calls the listeners; an exception in one is logged, as the engine does.</summary>
            public void Invoke()
            {
                if (listeners != null)
                    foreach (Action a in listeners.GetInvocationList()) Engine.Call(() => { a(); return true; }, out _);
            }
        }
    }
}
