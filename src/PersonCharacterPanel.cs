using UnityEngine;

/// <summary>
/// A right click records the item under the mouse and the point hit, and opens the right-click panel.
/// </summary>
public class PersonCharacterPanel : MonoSingleton<PersonCharacterPanel>
{
    public GameObject RightClickSelectItem;
    public Vector3 m_MouseSpacePos;

    void Update()
    {
        RaycastHit hit;
        if (Input.GetMouseButtonDown(1) && Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue, -1))
        {
            RightClickSelectItem = hit.collider.gameObject;
            m_MouseSpacePos = hit.point;
            ActionPanelFuction.Instance.gameObject.SetActive(true);
        }
    }
}
