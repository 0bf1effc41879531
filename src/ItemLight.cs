/*
 * A MonoBehaviour with no members. Its only effect is being present on the GameObject it is
 * attached to.
 */
using UnityEngine;

public class ItemLight : MonoBehaviour
{
}
