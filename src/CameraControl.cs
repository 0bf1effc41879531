using UnityEngine;

/// <summary>
/// The wall builder's camera: a wall-type button starts a new wall, a left click picks the object under the mouse.
/// </summary>
public class CameraControl : MonoBehaviour
{
    /// <summary>
    /// The type of wall being drawn.
    /// </summary>
    public BasicBuilding Basic;
    /// <summary>
    /// The picked object (a wall is tagged "wall").
    /// </summary>
    public GameObject MObject;
    /// <summary>
    /// The wall being drawn; doors and windows are added to it.
    /// </summary>
    public GameObject wall;

    /// <summary>
    /// Starts drawing a new wall, which becomes the picked object.
    /// </summary>
    public void WallEnabled()
    {
        wall = new GameObject("wall");
        wall.tag = "wall";
        wall.AddComponent<MeshRenderer>();
        wall.AddComponent<BoxCollider>();
        MObject = wall;
    }

    void Update()
    {
        RaycastHit hit;
        if (Input.GetMouseButtonDown(0) && Physics.Raycast(GetComponent<Camera>().ScreenPointToRay(Input.mousePosition), out hit, float.MaxValue, -1))
        {
            MObject = hit.collider.gameObject;
        }
    }
}
