/// <summary>
/// 枚举
/// </summary>
public static class EnumController
{
    /// <summary>
    /// The current mode is kept in PublicAttribute.mDimension, which starts at THREE because that
    /// is the first member.
    /// </summary>
    public enum Dimension
    {
        THREE,
        TWO,
    }

    public enum LoginPanel
    {
        login,
        Register,
        Forget,
    }

    public enum OperatingType
    {
        Item,
        CustomAction,
    }

    public enum PasteType
    {
        None,
    }

    /// <summary>
    /// These members are the keys of ViewManager.mPanelDict. A member added here also needs an
    /// entry there, or ShowUIPanel and HideUIPanel throw KeyNotFoundException for it.
    /// </summary>
    public enum UIPanelType
    {
        LeftPanel,
        ProjectPanel,
        ReadyPanel,
        RightPanel,
        StoryboardPanel,
        UserInfoPanel,
    }

    public enum UseType
    {
        OnlineVersion,
        StandaloneVersion,
    }
}
