/*
 * Listens to the runtime editor's selection events for one object. It keeps the outline and drag
 * flag of that object's Manager.BaseItem in step with selection and mirrors the selection into
 * GameManager's current item, toolbar target and Ctrl multi-selection list. Drag begin and end
 * calls are forwarded to SelectorCtrl, which limits selection settings during the drag.
 */
using UnityEngine;
using RTEditor;

public class SelectorItem : MonoBehaviour, IRTEditorEventListener {
    private Manager.BaseItem baseItem;
    void Start() {
        // A Manager.BaseItem on the same GameObject is required, and its outline starts hidden.
        baseItem = transform.GetComponent<Manager.BaseItem>();
        baseItem.ShowOrHideOutline(false);
    }
    #region 实现IRTEditorEventListener接口
    public void OnAlteredByTransformGizmo(Gizmo gizmo) {
    }

    /// <summary>
    /// Every item accepts selection unconditionally.
    /// </summary>
    public bool OnCanBeSelected(ObjectSelectEventArgs selectEventArgs) {
        return true;
    }

    public void OnDeselected(ObjectDeselectEventArgs deselectEventArgs) {
        baseItem.ShowOrHideOutline(false);
        baseItem.CanDrag = false;
        // Dropped from the selection that the item actions and the toolbar act on.
        Manager.GameManager.Instance.CtrlSelectItems.Remove(gameObject);
        // The current item and the toolbar target are cleared only if they still point at this
        // object, so deselecting this item does not clear another item selected after it.
        if (Manager.GameManager.Instance.m_NowSelectItem == gameObject) Manager.GameManager.Instance.SetSelectItem(null);
        if (Manager.GameManager.Instance.Toorbarselect == gameObject) Manager.GameManager.Instance.Toorbarselect = null;
    }

    public void OnSelected(ObjectSelectEventArgs selectEventArgs) {
        baseItem.ShowOrHideOutline(true);
        baseItem.CanDrag = true;
        // The item the item actions and the toolbar act on; with Ctrl, as the selection's multi-select, one of several.
        Manager.GameManager.Instance.SetSelectItem(gameObject);
        Manager.GameManager.Instance.Toorbarselect = gameObject;
        // The item joins CtrlSelectItems only while multi-select is on, which SelectorCtrl turns
        // off during drags, and left Ctrl is held.
        if (SelectorCtrl.Instance.editorSelection.ObjectSelectionSettings.CanMultiSelect && Input.GetKey(KeyCode.LeftControl)) {
            Manager.GameManager.Instance.CtrlSelectItems.Add(gameObject);
        }
        // Extra logging happens only for the object named Item_Computer.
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
