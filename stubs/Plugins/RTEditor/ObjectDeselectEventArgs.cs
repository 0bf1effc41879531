// Stands in for Runtime Transform Gizmos' ObjectDeselectEventArgs: the objects a click deselects.
using System.Collections.Generic;
using UnityEngine;

namespace RTEditor
{
    public class ObjectDeselectEventArgs
    {
        public ObjectDeselectEventArgs(List<GameObject> deselectedObjects)
        {
            DeselectedObjects = deselectedObjects;
        }

        public List<GameObject> DeselectedObjects { get; }
    }
}
