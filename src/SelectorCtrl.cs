/*
 * A singleton that switches off multi-select and sprite-object selection in the runtime editor's
 * object selection while a drag is in progress and switches them back on when it ends. dragStatus
 * makes each transition run once, however many begin or end calls arrive.
 */
using System.Collections.Generic;
using RTEditor;

public class SelectorCtrl : MonoSingletonBase<SelectorCtrl> {
    public EditorObjectSelection editorSelection;
    public EditorCamera editorCamera;
    public StatusDrag dragStatus;//判断是否拖拽

    private List<SelectorItem> mSelectionItemList = new List<SelectorItem>();

    void Start() {
        // The editor singletons are cached in Start for use by the drag handlers.
        editorSelection = EditorObjectSelection.Instance;
        editorCamera = EditorCamera.Instance;
    }

    internal void OnBeginDrag() {
        if (dragStatus == StatusDrag.DRAG) return;
        dragStatus = StatusDrag.DRAG;

        SetSelectionSetting(false);
    }

    internal void OnEndDrag() {
        if (dragStatus == StatusDrag.DEFAULT) return;
        dragStatus = StatusDrag.DEFAULT;

        SetSelectionSetting(true);
    }

    /// <summary>
    /// The same flag drives both settings, so both are always on or off together.
    /// </summary>
    private void SetSelectionSetting(bool status) {
        editorSelection.ObjectSelectionSettings.CanMultiSelect = status;
        editorSelection.ObjectSelectionSettings.CanSelectSpriteObjects = status;
    }

    public enum StatusDrag {
        DEFAULT,
        DRAG
    }
}
