/*
 * Drives the started main scene with simulated input and checks the controller, the toolbar, the
 * object pool, item selection and picture resizing. Helpers build pool items carrying an item
 * prefab's components, turn world points into screen clicks through Camera.main, and keep Ctrl
 * held across clicks for multi-selection. UI elements are found by hierarchy path, most of them
 * under the main canvas prefix. The program keeps its state in statics such as
 * Constant.CURRENT_PROJECTID, PublicAttribute and the GameManager and ControllerManager
 * singletons, so each test sets what it needs after StartScene and restores frame time or
 * dimension in finally blocks. Most tests end by requiring that no exception was logged during the
 * frames.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using cakeslice;
using LitJson;
using Manager;
using MVCS;
using RootMotion.FinalIK;
using RTEditor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;
using static TestHost;

/// <summary>
/// The main scene: the controller's life cycle, the toolbar, the object pool, item actions,
/// selection and resizing by drag, in the start's scene.
/// </summary>
public class MainSceneTests
{
    /// <summary>
    /// Path of the main canvas under the view; most UI lookups are prefixed with it.
    /// </summary>
    const string Main = "loginMvcs/View/mainCanvas/";

    /// <summary>An item from the pool with what the item prefabs carry.</summary>
    static GameObject Item(string name, Vector3 position)
    {
        // Going through the scene's pool puts the item under ObjectPool with ItemData, like any
        // allocated item.
        return Selectable(ControllerManager.Instance.objectPool.Allocate(name), position);
    }

    /// <summary>What an item prefab carries: a collider, BaseItem, ItemFlag and SelectorItem; its first frame run.</summary>
    static GameObject Selectable(GameObject item, Vector3 position)
    {
        item.AddComponent<BoxCollider>();
        item.AddComponent<BaseItem>();
        item.AddComponent<ItemFlag>();
        item.AddComponent<SelectorItem>();
        item.transform.position = position;
        // One frame lets the added components start before the test clicks or copies the item.
        EngineHost.Frame();
        return item;
    }

    /// <summary>A click of the mouse button on the screen point where the main camera sees the world point.</summary>
    static void MouseClick(int button, Vector3 at)
    {
        // The click lands where the camera sees the point, so the scene's raycast finds the item
        // there, or nothing for empty space.
        EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(at));
        EngineHost.MouseDown(button);
        // Press and release happen in separate frames, so each one is seen in a frame of its own.
        EngineHost.Frame();
        EngineHost.MouseUp(button);
        EngineHost.Frame();
    }

    static void CtrlClick(params GameObject[] items)
    {
        EngineHost.KeyDown(KeyCode.LeftControl);
        // Ctrl stays held for every click, so each click adds to the selection instead of
        // replacing it.
        Array.ForEach(items, item => MouseClick(0, item.transform.position));
        EngineHost.KeyUp(KeyCode.LeftControl);
        // A frame after the release lets the key be seen as up before the next step.
        EngineHost.Frame();
    }

    /// <summary>A right click on the item, then the right-click panel's button.</summary>
    static void RightClickPanel(GameObject item, string button)
    {
        MouseClick(1, item.transform.position);
        // The panel opens on the right click and closes once one of its buttons is used.
        Assert.True(Find("UIRoot/ActionPanel").activeSelf);
        Click("UIRoot/ActionPanel/ActionType/" + button);
        Assert.False(Find("UIRoot/ActionPanel").activeSelf);
    }

    [Fact]
    public void WithAProjectOpenTheSaveReminderShowsAfterTenMinutesAndFades()
    {
        TestHost.StartScene();
        // A project id of -1 means no project is open.
        Constant.CURRENT_PROJECTID = -1;
        PublicAttribute.isTime = true;
        // Setting isTime on and holdTime to zero starts the reminder timer from nothing.
        PublicAttribute.holdTime = 0;
        BottomToolBar bar = ControllerManager.Instance.view.bottomToolBar;
        // With one second per frame, Run counts frames as seconds.
        EngineHost.FrameTime = 1;
        try
        {
            // Even past ten minutes, the reminder never shows while no project is open.
            EngineHost.Run(601);
            Assert.False(bar.ImgMarquee.gameObject.activeSelf);

            Constant.CURRENT_PROJECTID = 5;
            // Ten minutes with project 5 open bring up the bar and its reminder text.
            EngineHost.Run(602);
            Assert.True(bar.ImgMarquee.gameObject.activeInHierarchy);
            Assert.Equal("您以操作10分钟了，防止项目丢失请及时保存！", bar.TxtMarquee.text);
            // After 31 more seconds the text has faded to alpha 0, and 30 seconds after that the
            // bar hides and alpha returns to 1 for the next showing.
            EngineHost.Run(31);
            Assert.Equal(0, bar.TxtMarquee.color.a);
            EngineHost.Run(30);
            Assert.False(bar.ImgMarquee.gameObject.activeSelf);
            Assert.Equal(1, bar.TxtMarquee.color.a);
        }
        finally
        {
            // Restores the 0.02 frame time the other tests' timings assume.
            EngineHost.FrameTime = 0.02f;
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData(-1, null, true)]
    [InlineData(5, "BtnConfirm", true)]
    [InlineData(5, "BtnCancel", true)]
    [InlineData(5, "BtnClose", false)]
    public void QuittingWithAProjectOpenAsksWhetherToSaveTheScene(long project, string button, bool quits)
    {
        TestHost.StartScene();
        // With project -1 the program quits at once; with project 5 a prompt offers confirm,
        // cancel or close.
        Constant.CURRENT_PROJECTID = project;
        PublicAttribute.isConserve = FreshProgramsIsConserve();
        // The chair's position is what the saved archive must contain.
        ControllerManager.Instance.objectPool.Allocate("Chair").transform.position = new Vector3(1, 2, 3);
        string archive = Path.Combine(Constant.PROJECT_ARCHIVE, "5.json");

        // A frame after Quit lets the program's quit handling run; HasQuit tells whether the quit
        // went through.
        Application.Quit();
        EngineHost.Frame();
        if (button != null)
        {
            // With a project open, the quit waits on the hint window.
            Assert.False(EngineHost.HasQuit);
            Assert.True(Find("loginMvcs/View/hintCanvas/HintWindow").activeSelf);
            Assert.Equal("是否保存场景", Ui<Text>("loginMvcs/View/hintCanvas/HintWindow/Content").text);
            Click("loginMvcs/View/hintCanvas/HintWindow/" + button);
            EngineHost.Frame();
        }

        // Confirm and Cancel both let the program quit and only Close keeps it running, while only
        // Confirm writes 5.json.
        Assert.Equal(quits, EngineHost.HasQuit);
        Assert.Equal(button == "BtnConfirm", File.Exists(archive));
        if (button == "BtnConfirm")
        {
            // Each saved scene's sceneId is itself JSON text, so it is parsed a second time, and
            // the position is stored in Vector3's text form.
            JsonData item = JsonMapper.ToObject(JsonMapper.ToObject(File.ReadAllText(archive))["data"][0]["sceneId"].ToString());
            Assert.Equal("(1, 2, 3)", item["position"].ToString());
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>PublicAttribute.isConserve as a newly started program has it (earlier tests change it).</summary>
    static bool FreshProgramsIsConserve()
    {
        // The new domain loads the program's assembly from the same folder, so PublicAttribute's
        // statics start from their initial values.
        AppDomainSetup setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(PublicAttribute).Assembly.Location) };
        AppDomain fresh = AppDomain.CreateDomain("fresh program", null, setup);
        // The lambda runs inside the fresh domain and leaves the value in that domain's data slot,
        // and the bool comes back by value.
        fresh.DoCallBack(() => AppDomain.CurrentDomain.SetData("isConserve", PublicAttribute.isConserve));
        bool isConserve = (bool)fresh.GetData("isConserve");
        // Unloading drops the fresh copy, and this domain's PublicAttribute is left as it was.
        AppDomain.Unload(fresh);
        return isConserve;
    }

    [Fact]
    public void UpdatePumpsTheSubsystemsPRunsTheLightingTestAndFunctionTextsAreNamed()
    {
        TestHost.StartScene();
        ControllerManager controller = ControllerManager.Instance;
        EngineHost.SetAxis("Mouse ScrollWheel", 0.5f);
        EngineHost.KeyDown(KeyCode.P);
        // One frame is enough: the wheel value reaches inputControl and P sets the fill light to
        // soft shadows.
        EngineHost.Frame();

        Assert.Equal(0.5f, controller.inputControl.MouseScrollWheel);
        Assert.Equal(LightShadows.Soft, controller.view.skyBox.FillLight.shadows);
        // SetFunctionText maps codes to texts, and code 12 gets an empty string.
        Assert.Equal("开启导出功能", controller.SetFunctionText(1));
        Assert.Equal("解锁该装扮", controller.SetFunctionText(6));
        Assert.Equal("开启自定义功能", controller.SetFunctionText(11));
        Assert.Equal("", controller.SetFunctionText(12));
    }

    [Fact]
    public void FileButtonShowsTheReadyPanelsThreeDViewAndSavesTheOpenStoryboard()
    {
        TestHost.StartScene();
        // With project 7 and the storyboard panel open, the file button saves the storyboard to
        // 7_storyboard.json.
        Constant.CURRENT_PROJECTID = 7;
        Find(Main + "storyBoardPanel").SetActive(true);
        Find(Main + "userInfoPanel").SetActive(true);

        Click(Main + "toolBarPanel/btn_File");

        // The clicked button moves first among its siblings, and the project name and its tips
        // hide.
        Assert.Equal(0, Find(Main + "toolBarPanel/btn_File").transform.GetSiblingIndex());
        Assert.False(Find(Main + "toolBarPanel/m_Img_ProjectName").activeSelf);
        Assert.False(Find(Main + "toolBarPanel/m_ProjectNameTips").activeSelf);
        Assert.False(Find(Main + "userInfoPanel").activeSelf);
        // The project tree and the 3D ready panel show, while the 2D one stays hidden.
        Assert.True(Find(Main + "projectPanel/Dendrogram").activeSelf);
        Assert.True(Find(Main + "readyPanel/mProject3DPanelGo").activeSelf);
        Assert.False(Find(Main + "readyPanel/mProject2DPanelGo").activeSelf);
        Assert.True(File.Exists(Path.Combine(Constant.PROJECT_ARCHIVE, "7_storyboard.json")));
    }

    [Fact]
    public void ExportAndOpenSwitchToTheReadyPanelAndANavigatedPanelIsListedOnce()
    {
        TestHost.StartScene();
        // The right panel is opened so that Export can be seen closing it.
        Find(Main + "rightPanel").SetActive(true);

        Click(Main + "toolBarPanel/btn_Export");
        Assert.True(Find(Main + "readyPanel/ExportPanel").activeSelf);
        Assert.False(Find(Main + "rightPanel").activeSelf);
        Assert.False(Find(Main + "leftPanel").activeSelf);
        // The left panel is reopened to check that Open closes it too.
        Find(Main + "leftPanel").SetActive(true);
        Click(Main + "toolBarPanel/btn_Open");
        Assert.False(Find(Main + "leftPanel").activeSelf);
        Assert.True(Find(Main + "readyPanel").activeSelf);

        GameObject panel = Find(Main + "popupWindow/TransCtrl");
        panel.SetActive(false);
        Button btn = Ui<Button>(Main + "toolBarPanel/btn_Open");
        ControllerManager.Instance.tool.NavigationBar(panel, btn);
        // Called twice with the same panel and button, it shows the panel and moves the button
        // first. It lists the panel only once in the private list of panels to close, which is
        // read here by reflection.
        ControllerManager.Instance.tool.NavigationBar(panel, btn);
        Assert.True(panel.activeSelf);
        Assert.Equal(0, btn.transform.GetSiblingIndex());
        object listed = typeof(ToolBarCommon).GetField("mClosePanelGoList", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(ControllerManager.Instance.tool);
        Assert.Equal(new[] { panel }, (List<GameObject>)listed);
    }

    [Fact]
    public void AllocateBuildsARecordedItemAndRecycleHidesItForReuse()
    {
        TestHost.StartScene();
        ObjectPool pool = ControllerManager.Instance.objectPool;

        // Allocate by name gives an active object of that name under ObjectPool, with the name
        // kept as abName in its ItemData record.
        GameObject chair = pool.Allocate("Chair");
        Assert.True(chair.activeSelf);
        Assert.Equal("Chair", chair.name);
        Assert.Same(GameObject.Find("ObjectPool").transform, chair.transform.parent);
        Assert.Equal("Chair", chair.GetComponent<ItemData>().record["abName"].ToString());

        GameObject trigger = new GameObject("Trigger");
        trigger.transform.SetParent(chair.transform);
        chair.transform.localScale = new Vector3(2, 2, 2);
        // Recycle hides the item along with its Trigger child and turns it to 270 degrees about x.
        pool.Recycle(chair);
        Assert.False(chair.activeSelf);
        Assert.False(trigger.activeSelf);
        Assert.Equal(270, chair.transform.eulerAngles.x, 1);

        chair.transform.localScale = new Vector3(3, 3, 3);
        // Allocating the same name again reuses the hidden object, shows it and sets its scale
        // back to one.
        Assert.Same(chair, pool.Allocate("Chair"));
        Assert.True(chair.activeSelf);
        Assert.Equal(Vector3.one, chair.transform.localScale);
    }

    [Fact]
    public void RecycleResetsCharactersAndPicturesByTag()
    {
        TestHost.StartScene();
        ObjectPool pool = ControllerManager.Instance.objectPool;
        GameObject character = pool.Allocate("Woman");
        // Tags decide how Recycle resets an item: Charactor for characters and uiselect for
        // pictures.
        character.tag = "Charactor";
        character.SetActive(false);
        character.AddComponent<WonmanClothes>();
        character.AddComponent<CharacterItem>();
        HandPoser skeleton = character.AddComponent<HandPoser>();
        // The full-body IK control gets the hand poser as its skeleton, and Recycle disables that
        // skeleton.
        character.AddComponent<IKSolverFullBodyControl>().Skeleton = skeleton;
        GameObject picture = pool.Allocate("Picture");
        picture.tag = "uiselect";
        picture.AddComponent<PictureObjItem>();
        picture.transform.eulerAngles = new Vector3(0, 30, 0);

        pool.Recycle(character);
        pool.Recycle(picture);

        Assert.False(skeleton.enabled);
        // A picture keeps its rotation instead of being turned to 270 about x, and is only hidden.
        Assert.Equal(new Vector3(0, 30, 0), picture.transform.eulerAngles);
        Assert.False(picture.activeSelf);
    }

    [Fact]
    public void AllocateABBuildsTheBundlesItemAndPlacesATransferredOne()
    {
        TestHost.StartScene();
        ObjectPool pool = ControllerManager.Instance.objectPool;
        string bundle = Path.Combine(TestHost.DataPath, "lamp.unity3d");
        // Writes the bundle file at the path AllocateAB is given.
        File.WriteAllText(bundle, "assets/items/lamp.prefab\n");

        GameObject lamp = null;
        pool.AllocateAB("lamp.unity3d", bundle, "http://127.0.0.1/lamp", go => lamp = go);
        // The item arrives through the callback after a frame, not as the call's result.
        EngineHost.Frame();
        Assert.Equal("lamp", lamp.name);
        Assert.True(lamp.activeSelf);
        Assert.Same(GameObject.Find("ObjectPool").transform, lamp.transform.parent);
        // ItemData marks the item as coming from a bundle and keeps the bundle path.
        Assert.True(lamp.GetComponent<ItemData>().IsAB);
        Assert.Equal(bundle, lamp.GetComponent<ItemData>().AbPath);

        ObjectInformationTransfer transfer = new ObjectInformationTransfer(0, null, null, "lamp", bundle, "http://127.0.0.1/lamp",
            new Vector3(1, 2, 3), new Vector3(0, 90, 0), new Vector3(2, 2, 2), lamp.GetComponent<ItemData>().record);
        List<string> calls = new List<string>();
        GameObject placed = null;
        // With a transfer, action gets the transfer with its obj filled in, callback runs next,
        // and the created object is handed back last.
        pool.AllocateAB(transfer, t => calls.Add("action " + t.obj.name), () => calls.Add("callback"), go => placed = go);
        EngineHost.Frame();
        Assert.Equal(new[] { "action lamp", "callback" }, calls);
        // The first lamp is still in use, so a new object is made and given the transfer's
        // position, rotation and scale.
        Assert.NotSame(lamp, placed);
        Assert.Equal(new Vector3(1, 2, 3), placed.transform.position);
        Assert.Equal(new Vector3(0, 90, 0), placed.transform.eulerAngles);
        Assert.Equal(new Vector3(2, 2, 2), placed.transform.localScale);

        // Reused, the item's parts go where childData puts them (the root first, in hierarchy order).
        placed.AddComponent<ItemStatesControl>();
        GameObject shade = new GameObject("shade");
        shade.AddComponent<ItemStatesControl>();
        shade.transform.SetParent(placed.transform);
        pool.Recycle(placed);
        transfer.json = JsonMapper.ToObject("{\"childData\":[{\"childPos\":\"(1, 2, 3)\",\"childRot\":\"(0, 90, 0)\",\"childScl\":\"(2, 2, 2)\"},"
            + "{\"childPos\":\"(5, 6, 7)\",\"childRot\":\"(0, 45, 0)\",\"childScl\":\"(3, 3, 3)\"}]}");
        calls.Clear();
        transfer.obj = null;
        // With obj cleared and the placed lamp recycled, this call reuses that lamp and returns it
        // at once instead of after a frame.
        Assert.Same(placed, pool.AllocateAB(transfer, t => calls.Add("action " + t.obj.name), () => calls.Add("callback")));
        Assert.Equal(new[] { "action lamp", "callback" }, calls);
        // shade comes second in that order, so it takes the second entry's values.
        Assert.Equal(new Vector3(5, 6, 7), shade.transform.position);
        Assert.Equal(new Vector3(0, 45, 0), shade.transform.eulerAngles);
        Assert.Equal(new Vector3(3, 3, 3), shade.transform.localScale);

        bool called = false;
        // A missing bundle never calls back, leaving an empty pool entry under its name and no
        // exception.
        pool.AllocateAB("gone.unity3d", Path.Combine(TestHost.DataPath, "gone.unity3d"), null, go => called = true);
        EngineHost.Frame();
        Assert.False(called);
        Assert.Empty(pool.mPoolCatchDict["gone"]);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void InTwoDModeAnItemButNotTheBackgroundEnablesTheTwoDButtons()
    {
        TestHost.StartScene();
        // The buttons are disabled first so the test can see which allocation enables them.
        ControllerManager.Instance.view.twoDUIPanel.SetButtonInteractable(false);
        Button layerUp = Ui<Button>(Main + "twoDUIPanel/BtnLayerUp");
        PublicAttribute.mDimension = EnumController.Dimension.TWO;
        try
        {
            // The background item leaves the 2D buttons disabled, while any other item enables
            // them.
            ControllerManager.Instance.objectPool.Allocate("Background");
            Assert.False(layerUp.interactable);
            ControllerManager.Instance.objectPool.Allocate("Chair");
            Assert.True(layerUp.interactable);
        }
        finally
        {
            // Restores THREE for the tests that follow.
            PublicAttribute.mDimension = EnumController.Dimension.THREE;
        }
    }

    [Fact]
    public void RightClickPanelCopiesPastesLocksAndUnlocksAnItem()
    {
        TestHost.StartScene();
        Transform pool = GameObject.Find("ObjectPool").transform;
        GameObject chair = Item("Chair", new Vector3(0, 0, 10));
        // The panel stays hidden until a right click.
        Assert.False(Find("UIRoot/ActionPanel").activeSelf);

        RightClickPanel(chair, "Copy");
        int items = pool.childCount;
        RightClickPanel(chair, "Paste");
        // The paste is appended as the pool's last child, at the copied item's position.
        Transform copy = pool.GetChild(items);
        Assert.Equal("Chair", copy.name);
        Assert.Equal(new Vector3(0, 0, 10), copy.position);
        // The copy is moved aside so later clicks on the chair hit the chair and not the copy.
        copy.position = new Vector3(0, -5, 10);

        // With an item selected (clicked), the copy goes to the point right-clicked.
        MouseClick(0, chair.transform.position);
        RightClickPanel(chair, "Paste");
        // The point hit is on the chair's collider, at z 9.5, in front of its centre at 10.
        Assert.Equal(new Vector3(0, 0, 9.5f), pool.GetChild(items + 1).position);
        pool.GetChild(items + 1).position = new Vector3(0, 5, 10);

        BaseItem item = chair.GetComponent<BaseItem>();
        RightClickPanel(chair, "Lock");
        Assert.True(item.IsLock);
        Assert.False(item.CanDrag);
        // Locking keeps the chair selected but stops it from being dragged, and UnLock restores
        // dragging.
        Assert.True(chair.GetComponent<ItemFlag>().isSelect);
        RightClickPanel(chair, "UnLock");
        Assert.False(item.IsLock);
        Assert.True(item.CanDrag);

        chair.tag = "Charactor";
        RightClickPanel(chair, "Copy");
        RightClickPanel(chair, "Paste");
        // A chair tagged Charactor is not copied, so the count stays at the two earlier pastes.
        Assert.Equal(items + 2, pool.childCount);

        // Several copied: the character is refused and the items after it are still pasted.
        GameObject lamp = Item("Lamp", new Vector3(3, 0, 10));
        // The click on empty space clears the selection before the Ctrl clicks.
        MouseClick(0, new Vector3(0, 6, 10));
        CtrlClick(chair, lamp);
        Click(Main + "toolBarPanel/btn_Copy");
        Click(Main + "toolBarPanel/btn_Paste");
        // The two earlier copies, the lamp and its copy give items + 4, with the new lamp at index
        // items + 3.
        Assert.Equal(items + 4, pool.childCount);
        Assert.Equal("Lamp", pool.GetChild(items + 3).name);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void ToolbarCopiesTheClickedItemGroupsCtrlClickedOnesAtTheMeanAndUngroups()
    {
        TestHost.StartScene();
        Transform pool = GameObject.Find("ObjectPool").transform;
        GameObject a = Item("A", new Vector3(0, 0, 10));
        GameObject b = Item("B", new Vector3(4, 2, 10));
        GameObject c = Item("C", new Vector3(-4, 0, 10));
        // items counts the pool's children before any paste.
        int items = pool.childCount;

        // A click on an item, then one on empty space: nothing is selected and the toolbar copies nothing.
        MouseClick(0, b.transform.position);
        // The click on empty space clears the selection made by the first click.
        MouseClick(0, new Vector3(0, 6, 10));
        Click(Main + "toolBarPanel/btn_Copy");
        Click(Main + "toolBarPanel/btn_Paste");
        Assert.Equal(items, pool.childCount);
        MouseClick(0, b.transform.position);
        Click(Main + "toolBarPanel/btn_Copy");
        Click(Main + "toolBarPanel/btn_Paste");
        Assert.Equal("B", pool.GetChild(items).name);
        // The copy is moved far away so it cannot catch later clicks.
        pool.GetChild(items).position = new Vector3(0, 0, -50);

        MouseClick(0, new Vector3(0, 6, 10));
        CtrlClick(a, b);
        // Binding puts the Ctrl-selected items under a new BindPartent object in the pool.
        Click(Main + "toolBarPanel/btn_Binding");
        Transform group = a.transform.parent;
        Assert.Equal("BindPartent", group.name);
        Assert.Same(group, b.transform.parent);
        Assert.Same(pool, group.parent);
        // The group sits at the mean of A (0, 0, 10) and B (4, 2, 10), which is (2, 1, 10), and B
        // keeps its world position.
        Assert.Equal(new Vector3(2, 1, 10), group.position);
        Assert.Equal(new Vector3(4, 2, 10), b.transform.position);

        CtrlClick(c);
        Click(Main + "toolBarPanel/btn_Copy");
        items = pool.childCount;
        Click(Main + "toolBarPanel/btn_Paste");
        // Copying the group together with C pastes two children: a group copy holding both members
        // with its collider off, then C.
        Assert.Equal(items + 2, pool.childCount);
        Transform groupCopy = pool.GetChild(items);
        Assert.Equal("BindPartent", groupCopy.name);
        Assert.Equal(2, groupCopy.childCount);
        Assert.False(groupCopy.GetComponent<BoxCollider>().enabled);
        Assert.Equal("C", pool.GetChild(items + 1).name);

        // A plain click on A drops B and C; Ctrl+click adds B back.
        MouseClick(0, a.transform.position);
        CtrlClick(b);
        Click(Main + "toolBarPanel/btn_Binding");
        // Binding items that are already grouped ungroups them back under the pool.
        Assert.Same(pool, a.transform.parent);
        Assert.Same(pool, b.transform.parent);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void AClickSelectsAnItemAndDraggingTurnsMultiSelectOff()
    {
        TestHost.StartScene();
        GameObject chair = Item("Chair", new Vector3(0, 0, 10));
        SelectorItem selector = chair.GetComponent<SelectorItem>();
        BaseItem item = chair.GetComponent<BaseItem>();
        // The outline marks selection, and it starts off.
        Assert.False(chair.GetComponent<Outline>().enabled);

        MouseClick(0, chair.transform.position);
        Assert.True(chair.GetComponent<Outline>().enabled);
        Assert.True(item.CanDrag);
        // A click selects the item in both GameManager fields and lets it be dragged.
        Assert.Same(chair, GameManager.Instance.m_NowSelectItem);
        Assert.Same(chair, GameManager.Instance.Toorbarselect);

        // Nothing in the program calls the item's internal drag hooks; they are called as an item drag would.
        ObjectSelectionSettings settings = EditorObjectSelection.Instance.ObjectSelectionSettings;
        typeof(SelectorItem).GetMethod("OnBeginDrag", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(selector, null);
        // OnBeginDrag turns off multi-select and sprite selection in the selection settings.
        Assert.False(settings.CanMultiSelect);
        Assert.False(settings.CanSelectSpriteObjects);
        // While dragging, Ctrl+click selects the one item, not one of several.
        GameObject lamp = Item("Lamp", new Vector3(3, 0, 10));
        CtrlClick(lamp);
        // CtrlSelectItems stays empty and the chair's outline goes off.
        Assert.Empty(GameManager.Instance.CtrlSelectItems);
        Assert.False(chair.GetComponent<Outline>().enabled);
        typeof(SelectorItem).GetMethod("OnEndDrag", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(selector, null);
        // OnEndDrag turns both settings back on, so Ctrl clicks list items again.
        Assert.True(settings.CanMultiSelect);
        Assert.True(settings.CanSelectSpriteObjects);
        CtrlClick(chair);
        Assert.Equal(new[] { chair }, GameManager.Instance.CtrlSelectItems);

        MouseClick(0, new Vector3(0, 6, 10));
        // A click on empty space clears the outline, dragging, both selections and the Ctrl list.
        Assert.False(chair.GetComponent<Outline>().enabled);
        Assert.False(item.CanDrag);
        Assert.Null(GameManager.Instance.m_NowSelectItem);
        Assert.Null(GameManager.Instance.Toorbarselect);
        Assert.Empty(GameManager.Instance.CtrlSelectItems);
    }

    [Fact]
    public void DraggingResizesTheSelectedPictureAlongTheStrongerAxisOnly()
    {
        TestHost.StartScene();
        RectTransform picture = new GameObject("Picture").AddComponent<RectTransform>();
        picture.sizeDelta = new Vector2(100, 50);
        EditObjViewDrag drag = new GameObject("Handle").AddComponent<EditObjViewDrag>();
        // Clicking the picture selects it, which makes it the item the handle resizes.
        MouseClick(0, Selectable(picture.gameObject, new Vector3(0, 0, 10)).transform.position);

        PointerEventData wide = new PointerEventData { delta = new Vector2(50, 10) };
        drag.OnBeginDrag(wide);
        drag.OnDrag(wide);
        // The picture has no uiselect tag yet, so the drag leaves its size unchanged.
        Assert.Equal(new Vector2(100, 50), picture.sizeDelta);

        picture.tag = "uiselect";
        drag.OnBeginDrag(wide);
        drag.OnDrag(wide);
        // Once tagged uiselect, a drag of (50, 10) changes only the width, the stronger axis, by a
        // fiftieth of 50: +1, to 101.
        Assert.Equal(new Vector2(101, 50), picture.sizeDelta);
        drag.OnDrag(new PointerEventData { delta = new Vector2(-5, -100) });
        drag.OnEndDrag(wide);
        // A drag of (-5, -100) changes only the height, by -100 / 50 = -2, to 48, and its x part
        // is ignored.
        Assert.Equal(new Vector2(101, 48), picture.sizeDelta);

        // With an item not tagged "uiselect" selected, a drag resizes nothing, not the picture dragged before.
        MouseClick(0, Item("Chair", new Vector3(3, 0, 10)).transform.position);
        drag.OnBeginDrag(wide);
        drag.OnDrag(wide);
        Assert.Equal(new Vector2(101, 48), picture.sizeDelta);
    }
}
