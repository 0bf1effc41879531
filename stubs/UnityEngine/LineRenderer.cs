// Stand-in for UnityEngine.LineRenderer: holds its points, widths and colours, draws nothing.
using System;

namespace UnityEngine
{
    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[0];

        public Color endColor { get; set; }
        public Color startColor { get; set; }
        public float endWidth { get; set; }
        public float startWidth { get; set; }

        public int positionCount
        {
            get { return positions.Length; }
            set { Array.Resize(ref positions, value); }
        }

        /// <summary>
        /// An index outside 0..positionCount-1 throws IndexOutOfRangeException here, whereas Unity
        /// only logs an out-of-bounds error and ignores the call.
        /// </summary>
        public void SetPosition(int index, Vector3 position)
        {
            positions[index] = position;
        }

        public Vector3 GetPosition(int index)
        {
            return positions[index];
        }
    }
}
