/// <summary>
/// Holds only UnzipCallback, whose OnFinished does nothing unless overridden.
/// </summary>
public static class Zipper
{
    public abstract class UnzipCallback
    {
        public virtual void OnFinished(bool _result) { }
    }
}
