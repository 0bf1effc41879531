/*
 * Two xUnit tests start the scene through TestHost, advance it with EngineHost.Run and inspect the
 * result. The first checks, after one second, that views have bound their named child references;
 * the second checks the controller's wiring and folders right after start, then that an action
 * assigned to it runs exactly once.
 */
using System.IO;
using System.Reflection;
using MVCS;
using UnityEngine;
using Xunit;

/// <summary>
/// The start's scene: the views bind their children and the controller's life cycle begins.
/// </summary>
public class StartTests
{
    [Fact]
    public void ViewsFindTheirNamedChildren()
    {
        TestHost.StartScene();
        // One second of running gives the views' start-up code time to bind their children before
        // anything is looked up.
        EngineHost.Run(1f);

        Assert.Empty(EngineHost.Exceptions);
        Transform view = GameObject.Find("loginMvcs/View").transform;
        ToggleMoney[] plans = view.Find("mainCanvas/userInfoPanel/personal/Plans").GetComponentsInChildren<ToggleMoney>(true);
        Assert.NotEmpty(plans);
        Assert.All(plans, plan => Assert.NotNull(plan.txtDescription));
        Assert.NotNull(view.Find("mainCanvas/userInfoPanel/News/ScrollNews").GetComponent<ScrollNews>().btnDetail);
        Assert.NotNull(view.Find("loginCanvas/SelfRefresh_UI").GetComponent<SelfRefresh_UI>().noButton);
        Assert.NotNull(GameObject.Find("UIRoot/BuildModuleUI").GetComponent<BuildModuleUI>().inputField);
        ItemsPanel items = Object.FindObjectOfType<ItemsPanel>();
        foreach (string field in new[] { "treeView", "itemPrefab" })
        {
            // These fields are private instance fields, so they are read by reflection; a
            // misspelled name makes GetField return null and GetValue throw.
            Assert.NotNull(typeof(ItemsPanel).GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(items));
        }
    }

    [Fact]
    public void ControllerStartsItsSubsystemsAndRunsAQueuedActionOnce()
    {
        TestHost.StartScene();
        ControllerManager controller = ControllerManager.Instance;

        Assert.Same(GameObject.Find("loginMvcs/View").GetComponent<ViewManager>(), controller.view);
        Assert.NotNull(controller.lights.currentLight);
        Assert.NotNull(controller.login);
        Assert.NotNull(controller.rightPanel);
        Assert.Same(GameObject.Find("ObjectPool").transform, controller.AmomentGamePartent.transform.parent);
        Assert.True(Directory.Exists(Constant.CATCHPATH_DECOMPRESSION));
        Assert.True(Directory.Exists(Constant.PROJECT_ARCHIVE));
        int runs = 0;
        controller.action = () => runs++;
        EngineHost.Run(0.1f);
        // The check fails both if the action never runs and if it runs more than once within the
        // tenth of a second.
        Assert.Equal(1, runs);
        Assert.Empty(EngineHost.Exceptions);
    }
}
