/*
 * Extension methods that turn a GameObject on or off, as shorthand for SetActive(true) and
 * SetActive(false).
 */
using UnityEngine;

/// <summary>
/// GameObject 扩展方法
/// </summary>
public static class GameObjectExpansion
{
    public static void Show(this GameObject go)
    {
        go.SetActive(true);
    }

    public static void Hide(this GameObject go)
    {
        go.SetActive(false);
    }
}
