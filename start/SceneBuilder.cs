// Does Unity's part of loading the program's scene: the objects that the code finds by name, their components and inspector fields.
using System;
using System.Collections.Generic;
using MVCS;
using RTEditor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds the program's one scene as its scene file would hold it. Each root is built inactive with its
/// children and components; the roots are then activated in order, so that every Awake finds its children and
/// the components it reads (ControllerManager and ViewManager read each other); last, what starts hidden is hidden.
/// </summary>
public static class SceneBuilder
{
    /// <summary>The roots that Build made (the start resolves paths from them, hidden ones too).</summary>
    internal static List<GameObject> roots;
    /// <summary>
    /// Objects passed to Hide. Build deactivates them only after every root is active, so each
    /// starts hidden but has already had its Awake run.
    /// </summary>
    static List<GameObject> hidden;

    /// <summary>Builds the scene into the engine's current (empty) scene; runs no frame.</summary>
    public static void Build()
    {
        // Both lists are created fresh on each call. A second Build starts new lists but leaves
        // the objects from the first call in the scene.
        roots = new List<GameObject>();
        hidden = new List<GameObject>();
        Root("EventSystem", typeof(EventSystem));
        // The tag makes Camera.main return this camera. EditorObjectSelection casts its click ray
        // from Camera.main, so without the tag that ray has no camera.
        Root("Main Camera", typeof(Camera), typeof(BoxSelection)).tag = "MainCamera";
        Root("Camera2D", typeof(Camera), typeof(CameraControl));
        Root("BuildModulePlane", typeof(MeshRenderer));
        Root("ObjectPool");
        Root("FullIKManagement", typeof(IKNOdeControl));
        Root("RTEditor", typeof(EditorObjectSelection), typeof(EditorCamera), typeof(SelectorCtrl));
        Root("Testing", typeof(Testing));
        BuildMvcs(Root("loginMvcs"));
        // BuildUIRoot returns the CharacterSettingPanel. PreView's field is set here, before any
        // activation, so PreView's Awake already sees it.
        GameObject doubleClickPanel = BuildUIRoot(Root("UIRoot", typeof(UIRootManager)));
        Root("PreView", typeof(PreView)).GetComponent<PreView>().m_doubleClickPanel = doubleClickPanel;
        Root("SelfRefresh_Software", typeof(SelfRefresh_Software));
        Root("BuildModuleManager", typeof(BuildModuleManager));
        // Activating a root runs Awake on every descendant whose own active flag is on. Hidden
        // objects are still active at this point, so they wake here too.
        roots.ForEach(r => r.SetActive(true));
        // Only the objects marked by Hide are switched off. Their children keep their own flags
        // but stay unseen with the parent.
        hidden.ForEach(g => g.SetActive(false));
    }

    /// <summary>The model, the stores, the controller with its light, and the view with every screen.</summary>
    static void BuildMvcs(GameObject mvcs)
    {
        // Add makes plain Transforms, not RectTransforms, for the non-UI parts of the model and
        // controller.
        Add(mvcs, "Model", typeof(ModeManager));
        GameObject view = Add(mvcs, "View", typeof(ViewManager));
        Add(mvcs, "Stores", typeof(StoresManager));
        Add(mvcs, "Controller", typeof(ControllerManager));
        // Make finds the Controller made on the line above and creates only LightManager. The type
        // goes only on LightManager, not on Controller.
        Add(mvcs, "Controller/LightManager", typeof(LightManager));
        Add(mvcs, "Controller/LightManager/Directional Light", typeof(Light));

        // This UI object sits under View, which was made by Add. View stays a plain Transform, and
        // only the new parts get RectTransforms.
        GameObject login = Ui(view, "loginCanvas", typeof(LoginCanvas));
        Each(login, typeof(InputField), "LoginPanel/InputUserName", "LoginPanel/InputPassword");
        Ui(login, "LoginPanel/ToggleRemember", typeof(Toggle));
        Each(login, typeof(Button), "LoginPanel/BtnLogin", "LoginPanel/BtnRegister", "LoginPanel/BtnForget", "LoginPanel/BtnWechat");
        // Hide returns its argument, so the panel can be hidden and kept for the children added
        // below in one step.
        GameObject register = Hide(Ui(login, "RegisterPanel"));
        Each(register, typeof(InputField), "InputAccount", "InputVerificationCode", "InputPassword", "InputPasswordTwo", "InputCoupon");
        Ui(register, "ToggleResponsibility", typeof(Toggle));
        Hide(Ui(register, "TxtResponsibility", typeof(Text)));
        Each(register, typeof(Button), "BtnMsgCode", "BtnRegister", "BtnBack");
        // Make finds the BtnMsgCode made on the line above rather than making a second one. If the
        // lines were swapped, BtnMsgCode would be made bare here and the Button added later.
        Ui(register, "BtnMsgCode/Text", typeof(Text));
        GameObject forget = Hide(Ui(login, "ForgetPanel"));
        Each(forget, typeof(InputField), "InputAccount", "InputVerification", "InputPassword", "InputPasswordTwo");
        Each(forget, typeof(Button), "BtnMsgCode", "BtnReset", "BtnBack");
        Ui(forget, "BtnMsgCode/Text", typeof(Text));
        GameObject wechat = Hide(Ui(login, "WechatPanel"));
        Ui(wechat, "ImgQRCode", typeof(Image));
        Ui(wechat, "TxtHint", typeof(Text));
        Ui(wechat, "BtnBack", typeof(Button));
        GameObject refresh = Ui(login, "SelfRefresh_UI", typeof(SelfRefresh_UI));
        Ui(refresh, "Panel/Scrollbar", typeof(Scrollbar));
        Each(refresh, typeof(Text), "Panel/schedule", "Panel/refreshPanel/versions", "Panel/refreshPanel/peculiarity");
        Each(refresh, typeof(Button), "Panel/refreshPanel/yesButton", "Panel/refreshPanel/noButton");

        GameObject hint = Ui(view, "hintCanvas", typeof(HintCanvas));
        Hide(Ui(hint, "ErrorText", typeof(Text)));
        Hide(Ui(hint, "HintWindow"));
        Ui(hint, "HintWindow/Content", typeof(Text));
        Each(hint, typeof(Button), "HintWindow/BtnConfirm", "HintWindow/BtnCancel", "HintWindow/BtnClose");
        Hide(Ui(hint, "NoticePanel"));
        Hide(Ui(hint, "ToastPanel"));
        Ui(hint, "ToastPanel/Text", typeof(Text));
        Hide(Ui(hint, "TwoDBrushDotFormat", typeof(Image)));

        Add(view, "skyBox", typeof(SkyBox));
        Add(view, "skyBox/FillLight", typeof(Light));

        GameObject main = Ui(view, "mainCanvas");
        GameObject bar = Ui(main, "toolBarPanel", typeof(ToolBarPanel));
        Each(bar, typeof(Image), "img_Icon", "m_Img_ProjectName");
        Each(bar, typeof(Text), "VipDayText", "txt_Name", "m_ProjectNameTips");
        Each(bar, typeof(Button), "btn_File", "btn_Open", "btn_Export", "btn_Copy", "btn_Paste", "btn_Lock", "btn_UnLock", "btn_Binding");
        Ui(main, "bottomToolBar", typeof(BottomToolBar));
        Hide(Ui(main, "bottomToolBar/ImgMarquee", typeof(Image)));
        Ui(main, "bottomToolBar/ImgMarquee/TxtMarquee", typeof(Text));
        Ui(main, "leftPanel", typeof(LeftPanel));
        Ui(main, "leftPanel/DepthToggle", typeof(Toggle));
        Ui(main, "projectPanel", typeof(ProjectPanel));
        Ui(main, "projectPanel/Dendrogram");
        GameObject ready = Ui(main, "readyPanel", typeof(ReadyPanel));
        Each(ready, typeof(RectTransform), "NewProjectPanel", "mProject2DPanelGo", "mProject3DPanelGo");
        Hide(Ui(ready, "ExportPanel"));
        Hide(Ui(main, "rightPanel", typeof(BasePanel)));
        // Hide returns storyBoardPanel, so Each places storyGridPanel and mStoryShootContent under
        // the hidden panel.
        Each(Hide(Ui(main, "storyBoardPanel", typeof(StoryBoardPanel))), typeof(RectTransform), "storyGridPanel", "mStoryShootContent");

        GameObject user = Hide(Ui(main, "userInfoPanel", typeof(UserInfoPanel)));
        Ui(user, "TxtName", typeof(Text));
        Hide(Ui(user, "PayPanel"));
        GameObject personal = Ui(user, "personal", typeof(PersonalPanel));
        Ui(personal, "TxtVipExpire", typeof(Text));
        Hide(Ui(personal, "ImageAIBalance", typeof(Image)));
        Ui(personal, "ImageAIBalance/TxtAIBalance", typeof(Text));
        Ui(personal, "BtnOncePay", typeof(Button));
        Hide(Ui(personal, "UpgradeVip"));
        // The plan toggles that PersonalCenter.GetGodsList fills: one ToggleMoney each, its texts under its Toggle.
        for (int i = 0; i < 4; i++)
        {
            // Here i runs 0 to 3, giving Plan0 to Plan3. Plans is made on the first pass and found
            // on the later ones.
            GameObject plan = Ui(personal, "Plans/Plan" + i, typeof(ToggleMoney));
            Ui(plan, "Toggle", typeof(Toggle));
            Each(plan, typeof(Text), "Toggle/Label", "Toggle/txtValue", "Toggle/txtOriginal", "Toggle/txtDescription");
        }
        GameObject news = Ui(user, "News/ScrollNews", typeof(ScrollNews));
        Ui(news, "imgNewNews", typeof(Image));
        Each(news, typeof(Text), "txtHeadline", "txtNews", "txtTime");
        Each(news, typeof(Button), "Button", "BtnDetal");

        Ui(main, "newPanel", typeof(NewPanel));
        Ui(main, "newPanel/BtnProjectCreateEnter", typeof(Button));
        Ui(main, "popupWindow", typeof(PopupWindow));
        Ui(main, "popupWindow/TransCtrl");
        Ui(main, "focusPressPanel", typeof(FocusPressPanel));
        Ui(main, "focusPressPanel/FocusToggle", typeof(Toggle));
        Ui(main, "customActionsPanel", typeof(CustomActionsPanel));
        for (int i = 0; i < 5; i++)
        {
            // Each pass makes Finger i under both SliderL and SliderR, so there are ten sliders in
            // all, five a side.
            Each(main, typeof(Slider), "customActionsPanel/SliderL/Finger" + i, "customActionsPanel/SliderR/Finger" + i);
        }
        Ui(main, "clothingPanel", typeof(ClothingPanel));
        Ui(main, "clothingPanel/uiCamera", typeof(Camera));
        Ui(main, "clothingPanel/RotateArea", typeof(CharacterRotation));
        Ui(main, "twoDUIPanel", typeof(TwoDUIPanel));
        Each(main, typeof(Button), "twoDUIPanel/BtnLayerUp", "twoDUIPanel/BtnLayerDown");
        Ui(main, "twoDBrushPanel", typeof(TwoDBrushPanel));
        Slider brush = Ui(main, "twoDBrushPanel/brushSlider", typeof(Slider)).GetComponent<Slider>();
        // maxValue must be set before value. A new Slider's range is 0 to 1, and value is clamped
        // to it, so value = 50 set first would be held at 1.
        brush.maxValue = 100;
        brush.value = 50;
        Ui(main, "twoDBrushPanel/StartbrushToggle", typeof(Toggle));
        // EraseMask sits directly under mainCanvas: it finds the brush cursor at ../../hintCanvas.
        GameObject erase = Ui(main, "EraseMask", typeof(RawImage), typeof(EraseMask));
        erase.GetComponent<EraseMask>().uiTex = erase.GetComponent<RawImage>();
    }

    /// <summary>
    /// The wall builder's UI, the project tree, the item and character panels and the camera joysticks;
    /// returns the double-click (character setting) panel.
    /// </summary>
    static GameObject BuildUIRoot(GameObject root)
    {
        GameObject build = Ui(root, "BuildModuleUI", typeof(BuildModuleUI));
        Each(build, typeof(Button), "leftMenu/basicsWall/stretch", "leftMenu/basicsWall/singleFace", "leftMenu/basicsWall/hookFace",
            "leftMenu/basicsWall/allSides", "leftMenu/basicsWall/verticalWall", "leftMenu/basicsWall/crossWall",
            "leftMenu/doorsWindows/doors", "leftMenu/doorsWindows/windows",
            "leftMenu/chartlet/brick", "leftMenu/chartlet/stone", "leftMenu/chartlet/timber",
            "rightMenu/imangUI/importPicture", "rightMenu/imangUI/add", "rightMenu/imangUI/subtract");
        Each(build, typeof(Toggle), "rightMenu/griddingUI/showHidden", "rightMenu/objectUI/roof", "rightMenu/objectUI/player",
            "rightMenu/objectUI/wall", "rightMenu/cameraUI/camera", "rightMenu/cameraUI/preview");
        Ui(build, "rightMenu/imangUI/inputField", typeof(InputField));
        // The grid plane shows at start.
        build.transform.Find("rightMenu/griddingUI/showHidden").GetComponent<Toggle>().isOn = true;

        Ui(root, "ProjectPanel/TreeScrollView/Viewport", typeof(ItemsPanel));
        // ItemPrefab1 is made under Viewport/TreeView with no components beyond its RectTransform.
        Ui(root, "ProjectPanel/TreeScrollView/Viewport/TreeView/ItemPrefab1");

        GameObject action = Ui(root, "ActionPanel", typeof(ActionPanelFuction));
        Each(action, typeof(Button), "ActionType/Copy", "ActionType/Paste", "ActionType/Lock", "ActionType/UnLock", "ActionType/Binding", "ActionType/UnBinding");

        // The double-click panel (PreView.m_doubleClickPanel): the character's actions and clothes.
        GameObject character = Hide(Ui(root, "CharacterSettingPanel", typeof(CharacterSettingPanel), typeof(CloseDoubleActionPanel), typeof(ActionPanelSelect)));
        Each(character, typeof(Button), "Btns/Confirm", "Btns/Cancel", "Btn_Close", "PersonActionDetails", "PersonClothesStyle");
        ActionPanelSelect select = character.GetComponent<ActionPanelSelect>();
        // The array order is fixed: ActionAdjustPanel at index 0, ClothesAdjustPanel at index 1.
        select.m_PersonAdjustPanels = new[] { Ui(character, "ActionAdjustPanel"), Ui(character, "ClothesAdjustPanel") };
        foreach (GameObject panel in select.m_PersonAdjustPanels)
        {
            // Title and Content are created under each of the two adjust panels in turn.
            Each(panel, typeof(RectTransform), "Title", "Content");
        }
        // Make gave ChoosePanel a RectTransform when it created it, so the cast to RectTransform
        // holds.
        select.m_ChoosePanel = (RectTransform)Ui(character, "ChoosePanel", typeof(ScrollRect)).transform;

        Ui(root, "PersonCharacterPanel", typeof(PersonCharacterPanel));

        // Four sticks, each with a sibling Btn_Holder of step buttons that repeat while held.
        GameObject sticks = Ui(root, "EasyTouch", typeof(EasyTouchMoveRotation));
        EasyTouchMoveRotation move = sticks.GetComponent<EasyTouchMoveRotation>();
        // LongPressButton is passed on to each step button. Each of these four sticks' four
        // buttons gets a Button and a LongPressButton.
        move.et_rotation = Stick(sticks, "Rotation", typeof(LongPressButton));
        move.et_around = Stick(sticks, "Around", typeof(LongPressButton));
        move.et_position = Stick(sticks, "Position", typeof(LongPressButton));
        move.et_vertical = Stick(sticks, "Vertical", typeof(LongPressButton));
        GameObject eyes = Ui(root, "EyeView", typeof(EasyTouchEyeView));
        // With no button types given, this stick's four step buttons get only a Button.
        eyes.GetComponent<EasyTouchEyeView>().circlelJoystick = Stick(eyes, "CameraCenter");
        return character;
    }

    /// <summary>A joystick at holder/Joystick with its thumb label, and holder/Btn_Holder with the four step buttons.</summary>
    static ETCJoystick Stick(GameObject parent, string holder, params Type[] buttonTypes)
    {
        // The joystick sits at holder/Joystick, and its step buttons at holder/Btn_Holder. The two
        // are siblings under holder, so the buttons are made from parent, not from stick.
        GameObject stick = Ui(parent, holder + "/Joystick", typeof(ETCJoystick));
        Ui(stick, "Thumb/Image/Text", typeof(Text));
        foreach (string name in new[] { "Btn_Up", "Btn_Down", "Btn_Left", "Btn_Right" })
        {
            // An empty buttonTypes adds nothing after the Button.
            Ui(parent, holder + "/Btn_Holder/" + name, typeof(Button)).AddComponents(buttonTypes);
        }
        return stick.GetComponent<ETCJoystick>();
    }

    /// <summary>A new inactive root; Build activates it after the roots before it.</summary>
    static GameObject Root(string name, params Type[] types)
    {
        // A new GameObject is placed at the top of the active scene.
        GameObject root = new GameObject(name);
        // The root is deactivated before any component is added. AddComponent on an active object
        // runs Awake at once, before the children and sibling components it reads exist.
        root.SetActive(false);
        roots.Add(root);
        return root.AddComponents(types);
    }

    static GameObject Hide(GameObject go)
    {
        // Hide only records the object; it is switched off at the end of Build.
        hidden.Add(go);
        return go;
    }

    /// <summary>The UI object at path under parent, each missing part made with a RectTransform; the types are added to the last part.</summary>
    static GameObject Ui(GameObject parent, string path, params Type[] types)
    {
        // A path part that already exists is reused as it is, even if Add made it without a
        // RectTransform.
        return Make(parent, path, true).AddComponents(types);
    }

    /// <summary>The scene (not UI) object at path under parent, made where missing; the types are added to the last part.</summary>
    static GameObject Add(GameObject parent, string path, params Type[] types)
    {
        return Make(parent, path, false).AddComponents(types);
    }

    static void Each(GameObject parent, Type type, params string[] paths)
    {
        foreach (string path in paths)
        {
            // Each path gets one component of type. A path given twice gets the type added twice.
            Ui(parent, path, type);
        }
    }

    /// <summary>
    /// Make walks the path one name at a time, looking only among direct children and making any
    /// part not found. For example, "LoginPanel/InputPassword" after "LoginPanel/InputUserName"
    /// finds LoginPanel and makes only InputPassword.
    /// </summary>
    static GameObject Make(GameObject parent, string path, bool ui)
    {
        Transform t = parent.transform;
        foreach (string name in path.Split('/'))
        {
            // With two children of the same name, Find takes the first match, so paths rely on
            // sibling names being unique.
            Transform child = t.Find(name);
            if (child == null)
            {
                GameObject go = new GameObject(name);
                if (ui)
                {
                    // Adding a RectTransform replaces the new object's plain Transform.
                    go.AddComponent<RectTransform>();
                }
                // Passing false keeps the new object's local position, rotation and scale at their
                // defaults, instead of keeping its world position.
                go.transform.SetParent(t, false);
                child = go.transform;
            }
            t = child;
        }
        return t.gameObject;
    }

    static GameObject AddComponents(this GameObject go, Type[] types)
    {
        foreach (Type type in types)
        {
            // The components are added in array order. On an inactive object their Awake waits
            // until the object becomes active.
            go.AddComponent(type);
        }
        return go;
    }
}
