/// <summary>
/// Wall types drawn by the building camera (CameraControl.Basic).
/// </summary>
public enum BasicBuilding
{
    Stretch,
    SingleFace,
    HookFace,
    AllSides,
    Vertical,
    Cross
}
