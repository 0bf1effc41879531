using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using Object = UnityEngine.Object;

namespace RTEditor
{
    public class EditorCamera : RTEditor.MonoSingletonBase<RTEditor.EditorCamera>
    {
    }
}
