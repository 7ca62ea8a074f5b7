// Stands in for Unity's UI (UnityEngine.UI) and events (UnityEngine.Events): the components hold
// their values and fire their events; nothing is drawn.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> calls = new List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void Invoke() { foreach (UnityAction call in calls.ToArray()) call(); }

        /// <summary>A copy whose listeners on cloned objects call the clones.</summary>
        internal UnityEvent Clone(System.Func<object, object> remap)
        {
            var copy = new UnityEvent();
            foreach (UnityAction call in calls)
                copy.AddListener(call.Target is Object ? (UnityAction)System.Delegate.CreateDelegate(typeof(UnityAction), remap(call.Target), call.Method) : call);
            return copy;
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> calls = new List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void Invoke(T0 arg) { foreach (UnityAction<T0> call in calls.ToArray()) call(arg); }
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public class Graphic : Behaviour
    {
        public Color color = Color.white;
    }

    public sealed class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }

    public sealed class Image : Graphic
    {
        public Sprite sprite;
    }

    public sealed class Slider : Behaviour
    {
        [SerializeField] float current, max = 1;
        public float maxValue { get => max; set { max = value; this.value = current; } }
        /// <summary>Kept within 0 and maxValue.</summary>
        public float value { get => current; set => current = System.Math.Clamp(value, 0, System.Math.Max(0, max)); }
    }

    public sealed class Scrollbar : Behaviour
    {
        /// <summary>
        /// Not clamped here; Unity's Scrollbar keeps its value between 0 and 1.
        /// </summary>
        public float value;
    }

    public sealed class Button : Behaviour
    {
        [SerializeField] UnityEvent m_OnClick = new UnityEvent();
        public UnityEvent onClick => m_OnClick;
    }

    public sealed class InputField : Behaviour
    {
        /// <summary>
        /// A plain field, so setting it fires nothing; Unity's InputField.text setter calls
        /// onValueChanged.
        /// </summary>
        public string text = "";
        public UnityEvent<string> onValueChanged { get; } = new UnityEvent<string>();
    }
}
