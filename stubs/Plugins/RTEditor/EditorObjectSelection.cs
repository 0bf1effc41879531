// Stands in for Runtime Transform Gizmos' EditorObjectSelection: a left click selects the object under the mouse.
using System.Collections.Generic;
using UnityEngine;

namespace RTEditor
{
    public class EditorObjectSelection : MonoSingletonBase<EditorObjectSelection>
    {
        private readonly List<GameObject> selectedObjects = new List<GameObject>();

        public ObjectSelectionSettings ObjectSelectionSettings { get; } = new ObjectSelectionSettings();

        /// <summary>
        /// On a left click, casts a ray from the main camera through the mouse. The hit object, if its listener
        /// lets it, is selected and the rest of the selection deselected; a click on nothing deselects all; with
        /// CanMultiSelect and LeftControl held, the hit object is added to the selection.
        /// </summary>
        private void Update()
        {
            if (!Input.GetMouseButtonDown(0))
            {
                return;
            }
            RaycastHit hit;
            GameObject picked = Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit) ? hit.collider.gameObject : null;
            var selectArgs = new ObjectSelectEventArgs();
            if (Listener(picked) != null && !Listener(picked).OnCanBeSelected(selectArgs))
            {
                picked = null;
            }
            if (!ObjectSelectionSettings.CanMultiSelect || !Input.GetKey(KeyCode.LeftControl))
            {
                var deselectArgs = new ObjectDeselectEventArgs(selectedObjects.FindAll(selected => selected != picked));
                selectedObjects.RemoveAll(deselectArgs.DeselectedObjects.Contains);
                foreach (GameObject deselected in deselectArgs.DeselectedObjects)
                {
                    Listener(deselected)?.OnDeselected(deselectArgs);
                }
            }
            if (picked != null && !selectedObjects.Contains(picked))
            {
                selectedObjects.Add(picked);
                Listener(picked)?.OnSelected(selectArgs);
            }
        }

        private static IRTEditorEventListener Listener(GameObject gameObject)
        {
            return gameObject != null ? gameObject.GetComponent<IRTEditorEventListener>() : null;
        }
    }
}
