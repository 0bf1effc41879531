/*
 * On Awake, finds each screen component at a fixed path under this object, plus the
 * ControllerManager on a sibling named Controller, and keeps them in public fields. The six
 * BasePanel screens are also keyed by UIPanelType in mPanelDict, which ShowUIPanel and HideUIPanel
 * use to switch a panel's GameObject on or off. The right panel and the user info panel are
 * reachable only through that dictionary.
 */
using System.Collections.Generic;
using UnityEngine;

namespace MVCS
{
    /// <summary>
    /// The view of loginMvcs: holds the screens' panels and shows or hides the main ones by type.
    /// </summary>
    public class ViewManager : MonoBehaviour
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

        void Awake()
        {
            // This needs a parent, because Controller is looked up as a sibling of this object,
            // not as a child.
            controller = transform.parent.Find("Controller").GetComponent<ControllerManager>();
            loginCanvas = Panel<LoginCanvas>("loginCanvas");
            hintCanvas = Panel<HintCanvas>("hintCanvas");
            skyBox = Panel<SkyBox>("skyBox");
            toolBarPanel = Panel<ToolBarPanel>("mainCanvas/toolBarPanel");
            bottomToolBar = Panel<BottomToolBar>("mainCanvas/bottomToolBar");
            leftPanel = Panel<LeftPanel>("mainCanvas/leftPanel");
            projectPanel = Panel<ProjectPanel>("mainCanvas/projectPanel");
            readyPanel = Panel<ReadyPanel>("mainCanvas/readyPanel");
            storyBoardPanel = Panel<StoryBoardPanel>("mainCanvas/storyBoardPanel");
            // These two are searched under the story board panel, so that panel must be found
            // first.
            storyGridPanel = storyBoardPanel.transform.Find("storyGridPanel");
            mStoryShootContent = storyBoardPanel.transform.Find("mStoryShootContent");
            UserInfoPanel userInfoPanel = Panel<UserInfoPanel>("mainCanvas/userInfoPanel");
            // personal is nested under the user info panel's object.
            personal = Panel<PersonalPanel>("mainCanvas/userInfoPanel/personal");
            newPanel = Panel<NewPanel>("mainCanvas/newPanel");
            popupWindow = Panel<PopupWindow>("mainCanvas/popupWindow");
            focusPressPanel = Panel<FocusPressPanel>("mainCanvas/focusPressPanel");
            customActionsPanel = Panel<CustomActionsPanel>("mainCanvas/customActionsPanel");
            clothingPanel = Panel<ClothingPanel>("mainCanvas/clothingPanel");
            twoDUIPanel = Panel<TwoDUIPanel>("mainCanvas/twoDUIPanel");
            twoDBrushPanel = Panel<TwoDBrushPanel>("mainCanvas/twoDBrushPanel");
            // A collection initializer calls Add, so listing the same type twice throws
            // ArgumentException in Awake.
            mPanelDict = new Dictionary<EnumController.UIPanelType, BasePanel>
            {
                { EnumController.UIPanelType.LeftPanel, leftPanel },
                { EnumController.UIPanelType.ProjectPanel, projectPanel },
                { EnumController.UIPanelType.ReadyPanel, readyPanel },
                { EnumController.UIPanelType.RightPanel, Panel<BasePanel>("mainCanvas/rightPanel") },
                { EnumController.UIPanelType.StoryboardPanel, storyBoardPanel },
                { EnumController.UIPanelType.UserInfoPanel, userInfoPanel },
            };
        }

        /// <summary>
        /// The path is relative to this transform. For example, "mainCanvas/leftPanel" finds
        /// leftPanel under mainCanvas. A wrong path gives null from Find, and GetComponent then
        /// throws.
        /// </summary>
        T Panel<T>(string path)
        {
            return transform.Find(path).GetComponent<T>();
        }

        public void HideUIPanel(EnumController.UIPanelType type)
        {
            // A type with no entry throws KeyNotFoundException, though all six UIPanelType members
            // are present. Hiding a panel that is already hidden changes nothing.
            mPanelDict[type].gameObject.SetActive(false);
        }

        public void ShowUIPanel(EnumController.UIPanelType type)
        {
            mPanelDict[type].gameObject.SetActive(true);
        }
    }
}
