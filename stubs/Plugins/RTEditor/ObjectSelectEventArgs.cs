// Stands in for Runtime Transform Gizmos' ObjectSelectEventArgs: the objects a click selects.
using System.Collections.Generic;
using UnityEngine;

namespace RTEditor
{
    public class ObjectSelectEventArgs
    {
        public ObjectSelectEventArgs(List<GameObject> selectedObjects)
        {
            SelectedObjects = selectedObjects;
        }

        public List<GameObject> SelectedObjects { get; }
    }
}
