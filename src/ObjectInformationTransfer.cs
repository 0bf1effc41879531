/*
 * Plain data holder that carries a scene object together with its transform values, parent, JSON
 * data and bundle and URL paths; it has no behaviour of its own.
 */
using UnityEngine;
using LitJson;

public class ObjectInformationTransfer {
	public GameObject obj;
	public Vector3 position;
	public Vector3 rotation;
	public Vector3 scale;
	public JsonData json;
	public Transform parent;
	public string abName;
	public string abPath;
	public int isVip;
	public string urlPath;
	/// <summary>
	/// Leaves isVip at 0, urlPath null and scale at Vector3.zero.
	/// </summary>
	public ObjectInformationTransfer(GameObject obj, Transform parent, string abName, string abPath, Vector3 position, Vector3 rotation,JsonData json)
    {
        this.obj = obj;
        this.parent = parent;
        this.abName = abName;
        this.abPath = abPath;
        this.position = position;
        this.rotation = rotation;
        this.json = json;
    }

	public ObjectInformationTransfer(int isVip,GameObject obj, Transform parent, string abName, string abPath,string urlPath, Vector3 position, Vector3 rotation,Vector3 scale,JsonData json)
	{
		this.isVip = isVip;
		this.obj = obj;
		this.parent = parent;
		this.abName = abName;
		this.abPath = abPath;
		this.urlPath = urlPath;
		this.position = position;
		this.rotation = rotation;
		this.scale = scale;
		this.json = json;
	}
	
	/// <summary>
	/// Only the two paths are set; every other field keeps its default value.
	/// </summary>
	public ObjectInformationTransfer(string abPath, string urlPath)
	{
		this.abPath = abPath;
		this.urlPath = urlPath;
	}
	public ObjectInformationTransfer()
	{
		
	}
	
}
