// Stand-in for UnityEngine.UI.Slider: the value stays within 0 and maxValue.
using System;

namespace UnityEngine.UI
{
    public class Slider : Selectable
    {
        float max = 1, current;

        public float maxValue
        {
            get { return max; }
            set { max = value; this.value = current; }
        }

        public float value
        {
            get { return current; }
            set { current = Math.Min(Math.Max(value, 0), max); }
        }
    }
}
