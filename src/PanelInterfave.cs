/// <summary>
/// A panel with an export button (the ready panel).
/// </summary>
public interface PanelInterfave
{
    void BtnExport();
}
