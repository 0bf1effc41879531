using UnityEngine;
using RTEditor;

public class SelectorItem : MonoBehaviour, IRTEditorEventListener {
    private Manager.BaseItem baseItem;
    void Start() {
        baseItem = transform.GetComponent<Manager.BaseItem>();
        baseItem.ShowOrHideOutline(false);
    }
    #region 实现IRTEditorEventListener接口
    public void OnAlteredByTransformGizmo(Gizmo gizmo) {
    }

    public bool OnCanBeSelected(ObjectSelectEventArgs selectEventArgs) {
        return true;
    }

    public void OnDeselected(ObjectDeselectEventArgs deselectEventArgs) {
        baseItem.ShowOrHideOutline(false);
        baseItem.CanDrag = false;
    }

    public void OnSelected(ObjectSelectEventArgs selectEventArgs) {
        baseItem.ShowOrHideOutline(true);
        baseItem.CanDrag = true;
        if (gameObject.name == "Item_Computer") {
            Debug.Log("OnSelected:" + gameObject.name);
        }
    }
    #endregion

    #region 调用
    internal void OnBeginDrag() {
        SelectorCtrl.Instance.OnBeginDrag();
    }

    internal void OnEndDrag() {
        SelectorCtrl.Instance.OnEndDrag();
    }
    #endregion
}
