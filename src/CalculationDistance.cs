using UnityEngine;

public class CalculationDistance
{
    public static double ComputedRange(Vector3[] vertices)
    {

        if (vertices == null)
            return 0.0f;

        LineRenderer lineRenderer = createNewLineRenderer();
        lineRenderer.positionCount = 2;
        lineRenderer.SetPosition(0, vertices[0]);
        lineRenderer.SetPosition(1, vertices[1]);

        GameObject go = GameObject.CreatePrimitive(PrimitiveType.Plane);
        go.GetComponent<MeshRenderer>().enabled = false;
        Vector3 a2 = getMid(vertices[0], vertices[1]);
        go.transform.position = a2;

        go.transform.localScale = new Vector3(0.4f, 0.2f, 0.4f);


        double di = Vector3.Distance(vertices[0], vertices[1]);
        Vector3 a3 = getDistance(vertices[0], vertices[1]);
        rendererText(a3, di.ToString("0.00") + "米", (vertices[0] - vertices[1]).normalized);
        lineRenderer.transform.parent = go.transform;

        GameObject g2 = new GameObject();
        go.transform.parent = g2.transform;

        return di;
    }

    static LineRenderer createNewLineRenderer()
    {
        GameObject go = new GameObject();
        LineRenderer lineRenderer = go.AddComponent<LineRenderer>();

        go.AddComponent<MeshRenderer>();

        lineRenderer.startWidth = 0.003f;
        lineRenderer.endWidth = 0.003f;
        lineRenderer.startColor = Color.blue;
        lineRenderer.endColor = Color.blue;

        return lineRenderer;
    }

    private static Vector3 getMid(Vector3 b3, Vector3 t0)
    {
        return new Vector3((b3.x + t0.x) / 2, (b3.y + t0.y) / 2, (b3.z + t0.z) / 2);
    }
    private static Vector3 getDistance(Vector3 b1, Vector3 t1)
    {
        return new Vector3((b1.x + t1.x) / 2, (b1.y + t1.y) / 2, (b1.z + t1.z) / 2);
    }

    private static void rendererText(Vector3 pos, string msg, Vector3 eular)
    {
        GameObject obj = new GameObject();

        obj.transform.position = pos;

        TextMesh tm = obj.AddComponent<TextMesh>();
        tm.text = msg;
        tm.color = Color.blue;
        tm.anchor = TextAnchor.MiddleCenter; //文字的起始对齐位置

        obj.transform.localScale = new Vector3(0.06f, 0.06f, 0.06f);

        obj.transform.eulerAngles = new Vector3(0, -180, 0);


        GameObject g = new GameObject();
        g.transform.position = pos;
        obj.transform.parent = g.transform;
    }
}
