// Stand-in for Unity's UI (UnityEngine.UI, UnityEngine.Events, UnityEngine.EventSystems): the
// members that src/ and the example call. Nothing is drawn; the host clicks and presses by name.
using System;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        event Action calls;
        public void AddListener(Action call) => calls += call;
        public void Invoke() => calls?.Invoke();
    }

    public class UnityEvent<T0>
    {
        event Action<T0> calls;
        public void AddListener(Action<T0> call) => calls += call;
        public void Invoke(T0 arg) => calls?.Invoke(arg);
    }
}

namespace UnityEngine.EventSystems
{
    /// <summary>A hold button's pointer down and up, as plainly as possible.</summary>
    public class EventTrigger : Behaviour
    {
        public readonly Events.UnityEvent pointerDown = new Events.UnityEvent();
        public readonly Events.UnityEvent pointerUp = new Events.UnityEvent();
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public Color color = new Color(1, 1, 1, 1);
        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    /// <summary>A click acts only on an active, enabled, interactable button.</summary>
    public class Button : Behaviour
    {
        public bool interactable = true;
        public readonly Events.UnityEvent onClick = new Events.UnityEvent();
    }

    public class Slider : Behaviour
    {
        float current;
        public float minValue;
        public float maxValue = 1;
        public readonly Events.UnityEvent<float> onValueChanged = new Events.UnityEvent<float>();

        public float value
        {
            get => current;
            set
            {
                float v = Math.Clamp(value, minValue, maxValue);
                if (v == current) return;
                current = v;
                onValueChanged.Invoke(v);
            }
        }

        public float normalizedValue => maxValue == minValue ? 0 : (current - minValue) / (maxValue - minValue);
    }

    public class InputField : Behaviour
    {
        public string text = "";
    }
}
