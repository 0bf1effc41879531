using LitJson;
using UnityEngine;

/// <summary>
/// What a scene save keeps of an item.
/// </summary>
public class ItemData : MonoBehaviour
{
    public bool IsAB { get; set; }
    public string AbPath { get; set; }
    public string UrlPaht { get; set; }
    /// <summary>
    /// The last record, with the keys that ObjectPool reads back (ObjectInformationTransfer, childData).
    /// </summary>
    public JsonData record;

    /// <summary>
    /// Records the name, the paths and the transform (world position and rotation, local scale); childData
    /// holds every ItemStatesControl below in hierarchy order, as ObjectPool.ChildSetInfo reads it.
    /// </summary>
    public void recordData()
    {
        record = new JsonData();
        record["abName"] = name;
        record["isAB"] = IsAB;
        record["abPath"] = AbPath;
        record["urlPath"] = UrlPaht;
        record["position"] = Vec(transform.position);
        record["rotation"] = Vec(transform.eulerAngles);
        record["scale"] = Vec(transform.localScale);
        JsonData childData = new JsonData();
        childData.SetJsonType(JsonType.Array);
        foreach (ItemStatesControl child in GetComponentsInChildren<ItemStatesControl>())
        {
            JsonData data = new JsonData();
            data["childPos"] = Vec(child.transform.position);
            data["childRot"] = Vec(child.transform.eulerAngles);
            data["childScl"] = Vec(child.transform.localScale);
            childData.Add(data);
        }
        record["childData"] = childData;
    }

    /// <summary>
    /// The "(x, y, z)" form that ToolUtils.Str2Vec reads.
    /// </summary>
    private static string Vec(Vector3 v)
    {
        return "(" + v.x + ", " + v.y + ", " + v.z + ")";
    }
}
