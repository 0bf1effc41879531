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

/// <summary>
/// The main scene: the controller's life cycle (J17), the toolbar (J18), the object pool (J19), item actions (J20),
/// selection (J21) and resizing by drag (J23), in the start's scene.
/// </summary>
public class MainSceneJobsTests
{
    const string Main = "loginMvcs/View/mainCanvas/";

    /// <summary>The object at a scene path, hidden ones too.</summary>
    static GameObject Get(string path)
    {
        string[] names = path.Split(new[] { '/' }, 2);
        return GameObject.Find(names[0]).transform.Find(names[1]).gameObject;
    }

    static void Click(string path)
    {
        Get(path).GetComponent<Button>().onClick.Invoke();
    }

    static bool Shown(string path)
    {
        return Get(path).activeSelf;
    }

    /// <summary>An item from the pool with what the item prefabs carry: a collider, BaseItem and ItemFlag.</summary>
    static GameObject Item(string name, Vector3 position)
    {
        GameObject item = ControllerManager.Instance.objectPool.Allocate(name);
        item.AddComponent<BoxCollider>();
        item.AddComponent<BaseItem>();
        item.AddComponent<ItemFlag>();
        item.transform.position = position;
        return item;
    }

    /// <summary>A click of the mouse button at the middle of the 1920x1080 screen, where the main camera looks along z.</summary>
    static void MouseClick(int button, float x = 960)
    {
        EngineHost.SetMousePosition(new Vector3(x, 540, 0));
        EngineHost.MouseDown(button);
        EngineHost.Frame();
        EngineHost.MouseUp(button);
        EngineHost.Frame();
    }

    [Fact]
    public void J17_WithAProjectOpenTheSaveReminderShowsAfterTenMinutesAndFades()
    {
        TestHost.StartScene();
        Constant.CURRENT_PROJECTID = -1;
        PublicAttribute.isTime = true;
        PublicAttribute.holdTime = 0;
        BottomToolBar bar = ControllerManager.Instance.view.bottomToolBar;
        EngineHost.FrameTime = 1;
        try
        {
            EngineHost.Run(601);
            Assert.False(bar.ImgMarquee.gameObject.activeSelf);

            Constant.CURRENT_PROJECTID = 5;
            EngineHost.Run(602);
            Assert.True(bar.ImgMarquee.gameObject.activeInHierarchy);
            Assert.Equal("您以操作10分钟了，防止项目丢失请及时保存！", bar.TxtMarquee.text);
            EngineHost.Run(31);
            Assert.Equal(0, bar.TxtMarquee.color.a);
            EngineHost.Run(30);
            Assert.False(bar.ImgMarquee.gameObject.activeSelf);
            Assert.Equal(1, bar.TxtMarquee.color.a);
        }
        finally
        {
            EngineHost.FrameTime = 0.02f;
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    [Theory]
    [InlineData(-1, null, true)]
    [InlineData(5, "BtnConfirm", true)]
    [InlineData(5, "BtnCancel", true)]
    [InlineData(5, "BtnClose", false)]
    public void J17_QuittingWithAProjectOpenAsksWhetherToSaveTheScene(long project, string button, bool quits)
    {
        TestHost.StartScene();
        Constant.CURRENT_PROJECTID = project;
        PublicAttribute.isConserve = FreshProgramsIsConserve();
        ControllerManager.Instance.objectPool.Allocate("Chair").transform.position = new Vector3(1, 2, 3);
        string archive = Path.Combine(Constant.PROJECT_ARCHIVE, "5.json");

        Application.Quit();
        EngineHost.Frame();
        if (button != null)
        {
            Assert.False(EngineHost.HasQuit);
            Assert.True(Shown("loginMvcs/View/hintCanvas/HintWindow"));
            Assert.Equal("是否保存场景", Get("loginMvcs/View/hintCanvas/HintWindow/Content").GetComponent<Text>().text);
            Click("loginMvcs/View/hintCanvas/HintWindow/" + button);
            EngineHost.Frame();
        }

        Assert.Equal(quits, EngineHost.HasQuit);
        Assert.Equal(button == "BtnConfirm", File.Exists(archive));
        if (button == "BtnConfirm")
        {
            JsonData item = JsonMapper.ToObject(JsonMapper.ToObject(File.ReadAllText(archive))["data"][0]["sceneId"].ToString());
            Assert.Equal("(1, 2, 3)", item["position"].ToString());
        }
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>PublicAttribute.isConserve as a newly started program has it (earlier tests change it).</summary>
    static bool FreshProgramsIsConserve()
    {
        AppDomainSetup setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(typeof(PublicAttribute).Assembly.Location) };
        AppDomain fresh = AppDomain.CreateDomain("fresh program", null, setup);
        fresh.DoCallBack(() => AppDomain.CurrentDomain.SetData("isConserve", PublicAttribute.isConserve));
        bool isConserve = (bool)fresh.GetData("isConserve");
        AppDomain.Unload(fresh);
        return isConserve;
    }

    [Fact]
    public void J17_UpdatePumpsTheSubsystemsPRunsTheLightingTestAndFunctionTextsAreNamed()
    {
        TestHost.StartScene();
        ControllerManager controller = ControllerManager.Instance;
        EngineHost.SetAxis("Mouse ScrollWheel", 0.5f);
        EngineHost.KeyDown(KeyCode.P);
        EngineHost.Frame();

        Assert.Equal(0.5f, controller.inputControl.MouseScrollWheel);
        Assert.Equal(LightShadows.Soft, controller.view.skyBox.FillLight.shadows);
        Assert.Equal("开启导出功能", controller.SetFunctionText(1));
        Assert.Equal("解锁该装扮", controller.SetFunctionText(6));
        Assert.Equal("开启自定义功能", controller.SetFunctionText(11));
        Assert.Equal("", controller.SetFunctionText(12));
    }
}
