/*
 * Measures the straight-line distance between the first two points of the array and leaves a
 * marker of it in the scene. The marker is a thin blue LineRenderer between the points, parented
 * to a hidden plane at their midpoint, plus a blue TextMesh label showing the distance to two
 * decimals. Each call creates new GameObjects and keeps no reference to them.
 */
using UnityEngine;

public class CalculationDistance
{
    public static double ComputedRange(Vector3[] vertices)
    {

        // A null array returns 0 before any object is created.
        if (vertices == null)
            return 0.0f;

        LineRenderer lineRenderer = createNewLineRenderer();
        lineRenderer.positionCount = 2;
        lineRenderer.SetPosition(0, vertices[0]);
        lineRenderer.SetPosition(1, vertices[1]);

        GameObject go = GameObject.CreatePrimitive(PrimitiveType.Plane);
        go.GetComponent<MeshRenderer>().enabled = false;
        // For points (0,0,0) and (2,0,4) the plane sits at (1,0,2), and the distance is sqrt(4+16)
        // ≈ 4.47, shown as "4.47" followed by a unit character.
        go.transform.position = getMid(vertices[0], vertices[1]);

        go.transform.localScale = new Vector3(0.4f, 0.2f, 0.4f);


        double distance = Vector3.Distance(vertices[0], vertices[1]);
        rendererText(getTextPosition(vertices[0], vertices[1]), distance.ToString("0.00") + "米", (vertices[0] - vertices[1]).normalized);
        lineRenderer.transform.parent = go.transform;

        // The plane, and with it the line, is placed under a new empty GameObject.
        GameObject parent = new GameObject();
        go.transform.parent = parent.transform;

        return distance;
    }

    static LineRenderer createNewLineRenderer()
    {
        GameObject go = new GameObject();
        LineRenderer lineRenderer = go.AddComponent<LineRenderer>();

        go.AddComponent<MeshRenderer>();

        // The line is 0.003 units wide along its whole length.
        lineRenderer.startWidth = 0.003f;
        lineRenderer.endWidth = 0.003f;
        lineRenderer.startColor = Color.blue;
        lineRenderer.endColor = Color.blue;

        return lineRenderer;
    }

    private static Vector3 getMid(Vector3 start, Vector3 end)
    {
        return new Vector3((start.x + end.x) / 2, (start.y + end.y) / 2, (start.z + end.z) / 2);
    }
    private static Vector3 getTextPosition(Vector3 start, Vector3 end)
    {
        return new Vector3((start.x + end.x) / 2, (start.y + end.y) / 2, (start.z + end.z) / 2);
    }

    private static void rendererText(Vector3 pos, string msg, Vector3 eular)
    {
        GameObject obj = new GameObject();

        obj.transform.position = pos;

        TextMesh tm = obj.AddComponent<TextMesh>();
        tm.text = msg;
        tm.color = Color.blue;
        tm.anchor = TextAnchor.MiddleCenter; //文字的起始对齐位置

        // The label is scaled to 0.06 and turned 180 degrees about Y whatever the line's
        // direction.
        obj.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);

        obj.transform.eulerAngles = new Vector3(0, -180, 0);


        // The label is wrapped in an empty parent at the same position, so its local position is
        // zero.
        GameObject parent = new GameObject();
        parent.transform.position = pos;
        obj.transform.parent = parent.transform;
    }
}
