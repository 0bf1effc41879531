using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace RTEditor
{
    public interface IRTEditorEventListener
    {
        bool OnCanBeSelected(ObjectSelectEventArgs selectEventArgs);
        void OnAlteredByTransformGizmo(Gizmo gizmo);
        void OnDeselected(ObjectDeselectEventArgs deselectEventArgs);
        void OnSelected(ObjectSelectEventArgs selectEventArgs);
    }
}
