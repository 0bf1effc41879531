// Stand-in for UnityEngine.UI.Scrollbar: size stays within 0..1; the value stays 0 (nothing drags the bar).
using System;

namespace UnityEngine.UI
{
    public class Scrollbar : Selectable
    {
        float barSize;

        public float size
        {
            get { return barSize; }
            set { barSize = Math.Min(Math.Max(value, 0), 1); }
        }

        public float value => 0;
    }
}
