/*
 * A MonoBehaviour with no members. Attaching it adds no behaviour of its own.
 */
using UnityEngine;

public class MouseDragItem : MonoBehaviour
{
}
