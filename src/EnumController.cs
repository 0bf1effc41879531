using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using MVCS;
using Manager;
using Tools;
using Object = UnityEngine.Object;

public static class EnumController
{
    public enum Dimension
    {
        TWO,
    }
    public enum LoginPanel
    {
        Forget,
        Register,
        login,
    }
    public enum OperatingType
    {
        CustomAction,
        Item,
    }
    public enum PasteType
    {
        None,
    }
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
        StandaloneVersion,
    }
}
