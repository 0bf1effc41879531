using UnityEngine;

public class ItemsPanel : MonoBehaviour {

    private Transform itemPrefab;
    private GameObject treeView;
	void Awake () {
        // Both paths must match the scene hierarchy. If ItemPrefab1 is missing, the .transform on
        // the next line throws in Awake.
        treeView = GameObject.Find("UIRoot/ProjectPanel/TreeScrollView/Viewport/TreeView");
        itemPrefab = transform.Find("TreeView/ItemPrefab1").transform;
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
    private 
    void Init()
    {
            
    }
}
