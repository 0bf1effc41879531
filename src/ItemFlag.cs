/*
 * A component that holds one isSelect flag for the GameObject it is attached to.
 */
using UnityEngine;

public class ItemFlag : MonoBehaviour
{
    public bool isSelect;
}
