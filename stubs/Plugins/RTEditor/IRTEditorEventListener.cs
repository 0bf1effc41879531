// Stands in for Runtime Transform Gizmos' IRTEditorEventListener: what a selectable object hears from the editor.
namespace RTEditor
{
    public interface IRTEditorEventListener
    {
        bool OnCanBeSelected(ObjectSelectEventArgs selectEventArgs);
        void OnDeselected(ObjectDeselectEventArgs deselectEventArgs);
        void OnSelected(ObjectSelectEventArgs selectEventArgs);
    }
}
