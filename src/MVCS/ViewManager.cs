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

namespace MVCS
{
    public class ViewManager : UnityEngine.MonoBehaviour
    {
        public BottomToolBar bottomToolBar;
        public ClothingPanel clothingPanel;
        public ControllerManager controller;
        public CustomActionsPanel customActionsPanel;
        public Dictionary<EnumController.UIPanelType, BasePanel> mPanelDict;
        public FocusPressPanel focusPressPanel;
        public HintCanvas hintCanvas;
        public LeftPanel leftPanel;
        public LoginCanvas loginCanvas;
        public NewPanel newPanel;
        public PersonalPanel personal;
        public PopupWindow popupWindow;
        public ProjectPanel projectPanel;
        public ReadyPanel readyPanel;
        public SkyBox skyBox;
        public StoryBoardPanel storyBoardPanel;
        public ToolBarPanel toolBarPanel;
        public Transform mStoryShootContent;
        public Transform storyGridPanel;
        public TwoDBrushPanel twoDBrushPanel;
        public TwoDUIPanel twoDUIPanel;
        public void HideUIPanel(EnumController.UIPanelType type) { throw new System.NotImplementedException(); }
        public void ShowUIPanel(EnumController.UIPanelType type) { throw new System.NotImplementedException(); }
    }
}
