/*
 * Draws a green selection rectangle in screen space during camera rendering and decides when box
 * drawing may begin. OnPostRender is a camera callback, so the component has to sit on a camera
 * for the rectangle to appear. SelecActive sets BeginDeaw when the left mouse button goes down in
 * 3D item mode, outside UI, and no drag has just ended. CheckSelection orders two screen corners
 * into minimum and maximum values.
 */
using System.Collections.Generic;
using UnityEngine;
using Manager;
using UnityEngine.EventSystems;

using Tools;

public class BoxSelection : MonoBehaviour
{
    private Color rectColor = Color.green;

    public List<GameObject> Selectcharacters;

    private Vector3 start = Vector3.zero;

    public Material rectMat;

    private bool drawRectangle;

    private bool selectObject;

    public bool BeginDeaw;

    private GameObject RayGameObject;

    private Transform ObjectPool;
    /// <summary>
    /// Finds "ObjectPool" lazily on first access and caches it; Find fails while the object is
    /// inactive.
    /// </summary>
    public Transform m_ObjectPool
    {
        get
        {
            if (!ObjectPool)
            {
                ObjectPool = GameObject.Find("ObjectPool").transform;
            }
            return ObjectPool;
        }
    }

    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }


    void OnPostRender()
    {
        if (drawRectangle)
        {
            // The mouse position is in pixels with the origin at the bottom left, which
            // GL.LoadPixelMatrix below matches, so start and the cursor can be used as vertices
            // directly.
            Vector3 curValue = Input.mousePosition;
            GL.PushMatrix();
            if (!rectMat)
            {
                return;
            }
            rectMat.SetPass(0);
            GL.LoadPixelMatrix();

            // The filled quad uses the rectangle colour at 0.1 alpha as a translucent body.
            GL.Begin(GL.QUADS);
            GL.Color(new Color(rectColor.r, rectColor.g, rectColor.b, 0.1f));
            GL.Vertex3(start.x, start.y, 0);
            GL.Vertex3(curValue.x, start.y, 0);
            GL.Vertex3(curValue.x, curValue.y, 0);
            GL.Vertex3(start.x, curValue.y, 0);

            GL.End();

            // GL.LINES takes vertices in pairs, so these eight vertices make the four edges of the
            // outline.
            GL.Begin(GL.LINES);
            GL.Color(rectColor);
            GL.Vertex3(start.x, start.y, 0);
            GL.Vertex3(curValue.x, start.y, 0);
            GL.Vertex3(curValue.x, start.y, 0);
            GL.Vertex3(curValue.x, curValue.y, 0);
            GL.Vertex3(curValue.x, curValue.y, 0);
            GL.Vertex3(start.x, curValue.y, 0);
            GL.Vertex3(start.x, curValue.y, 0);
            GL.Vertex3(start.x, start.y, 0);
            GL.End();

            GL.PopMatrix();
        }
    }

    /// <summary>
    /// 绘制屏幕
    /// </summary>
    /// <param name="start"></param>
    /// <param name="end"></param>
    void CheckSelection(Vector3 start, Vector3 end)
    {
        Vector3 vMin = Vector3.zero;
        Vector3 vMax = Vector3.zero;

        // Sorts the corners per axis; for example, start (300,100) and end (100,250) give vMin
        // (100,100) and vMax (300,250).
        if (start.x > end.x)
        {
            vMin.x = end.x;
            vMax.x = start.x;
        }
        else
        {
            vMin.x = start.x;
            vMax.x = end.x;
        }

        if (start.y > end.y)
        {
            vMin.y = end.y;
            vMax.y = start.y;
        }
        else
        {
            vMin.y = start.y;
            vMax.y = end.y;
        }
    }

    /// <summary>
    /// 激活绘制屏幕
    /// </summary>
    void SelecActive()
    {
        // Both branches need a fresh left click in Item mode on the 3D page and no pointer over
        // UI; PublicAttribute.IsMouseDragEnd alone decides whether drawing is allowed.
        if (Input.GetMouseButtonDown(0) && GameManager.Instance.mOperatingType == OperatingType.Item
            && GameManager.Instance.mPageType == PageType.ThreeD && !PublicAttribute.IsMouseDragEnd
            && !EventSystem.current.IsPointerOverGameObject())
        {
            BeginDeaw = true;
        }
        else if (Input.GetMouseButtonDown(0) && GameManager.Instance.mOperatingType == OperatingType.Item
            && GameManager.Instance.mPageType == PageType.ThreeD && PublicAttribute.IsMouseDragEnd
            && !EventSystem.current.IsPointerOverGameObject())
        {
            BeginDeaw = false;
        }
    }

}
