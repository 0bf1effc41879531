// Stand-in for UnityEngine.UI.Scrollbar: size and value stay within 0..1; a value change fires onValueChanged.
using System;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        public class ScrollEvent : UnityEvent<float> { }

        public ScrollEvent onValueChanged { get; set; } = new ScrollEvent();
        float barSize, current;

        public float size
        {
            get { return barSize; }
            set { barSize = Math.Min(Math.Max(value, 0), 1); }
        }

        public float value
        {
            get { return current; }
            set
            {
                float clamped = Math.Min(Math.Max(value, 0), 1);
                if (clamped != current)
                {
                    current = clamped;
                    onValueChanged.Invoke(clamped);
                }
            }
        }
    }
}
