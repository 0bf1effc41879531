// Stands in for Runtime Transform Gizmos' EditorCamera: the editor's camera singleton (the files use none of its members).
namespace RTEditor
{
    public class EditorCamera : MonoSingletonBase<EditorCamera>
    {
    }
}
