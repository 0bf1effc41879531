// Stands in for Runtime Transform Gizmos' ObjectSelectionSettings: what the object selection may do.
namespace RTEditor
{
    public class ObjectSelectionSettings
    {
        /// <summary>
        /// A click with LeftControl held adds to the selection.
        /// </summary>
        public bool CanMultiSelect { get; set; } = true;
        public bool CanSelectSpriteObjects { get; set; } = true;
    }
}
