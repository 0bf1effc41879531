using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using Object = UnityEngine.Object;

namespace UnityEngine.EventSystems
{
    public interface IPointerUpHandler : UnityEngine.EventSystems.IEventSystemHandler
    {
        void OnPointerUp(PointerEventData eventData);
    }
}
