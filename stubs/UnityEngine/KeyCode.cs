using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace UnityEngine
{
    public enum KeyCode
    {
        A,
        Backspace,
        C,
        D,
        E,
        Escape,
        I,
        K,
        L,
        LeftAlt,
        LeftCommand,
        M,
        P,
        Q,
        S,
        W,
        Z,
        Tab,
    }
}
