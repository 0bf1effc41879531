using System;
using System.Linq;
using cakeslice;
using eWolfFences;
using Manager;
using MVCS;
using RootMotion;
using RootMotion.FinalIK;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Characters, camera, wall builder and 2D eraser (J24–J28) in the start's scene; the character rig and the
/// posing handles, which a character prefab would bring, are built here.
/// </summary>
public class CharacterJobsTests
{
    static readonly PointerEventData Pointer = new PointerEventData();

    static Transform Ui(string path)
    {
        return GameObject.Find("UIRoot").transform.Find(path);
    }

    static void Click(string path)
    {
        Ui(path).GetComponent<Button>().onClick.Invoke();
    }

    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
    }

    [Fact]
    public void J24_SticksAndStepButtonsMoveAndTurnTheMainCamera()
    {
        TestHost.StartScene();
        Transform cam = Camera.main.transform;
        EasyTouchMoveRotation sticks = Ui("EasyTouch").GetComponent<EasyTouchMoveRotation>();

        sticks.et_position.onMove.Invoke(new Vector2(0, 1));
        AssertNear(new Vector3(0, 0, 0.075f), cam.position);
        Click("EasyTouch/Rotation/Btn_Holder/Btn_Up");
        Assert.Equal(359.5f, cam.eulerAngles.x, 3);

        LongPressButton right = Ui("EasyTouch/Position/Btn_Holder/Btn_Right").GetComponent<LongPressButton>();
        Vector3 before = cam.position;
        right.OnPointerDown(Pointer);
        EngineHost.Run(0.1f);
        AssertNear(before + cam.right * 5 * 0.5f * 0.075f, cam.position);
        right.OnPointerUp(Pointer);
        before = cam.position;
        EngineHost.Run(0.1f);
        Assert.Equal(before, cam.position);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void J24_SticksClampEachAxisAndStepButtonsRepeatWhileHeld()
    {
        TestHost.StartScene();
        Transform cam = Camera.main.transform;
        EasyTouchMoveRotation sticks = Ui("EasyTouch").GetComponent<EasyTouchMoveRotation>();

        // Each axis is clamped to ±1 on its own.
        sticks.et_position.onMove.Invoke(new Vector2(3, 0));
        AssertNear(new Vector3(0.075f, 0, 0), cam.position);
        Click("EasyTouch/Vertical/Btn_Holder/Btn_Down");
        AssertNear(new Vector3(0.075f, -0.075f, 0), cam.position);
        sticks.et_around.onMove.Invoke(new Vector2(-2, 0));
        Assert.Equal(359.5f, cam.eulerAngles.y, 3);

        // The rotation stick's label hides while it is touched.
        GameObject label = sticks.et_rotation.transform.Find("Thumb/Image/Text").gameObject;
        sticks.et_rotation.onTouchStart.Invoke();
        Assert.False(label.activeSelf);
        sticks.et_rotation.onTouchUp.Invoke();
        Assert.True(label.activeSelf);

        // A held button stops repeating when the pointer leaves it.
        LongPressButton up = Ui("EasyTouch/Vertical/Btn_Holder/Btn_Up").GetComponent<LongPressButton>();
        up.OnPointerDown(Pointer);
        EngineHost.Frame();
        AssertNear(new Vector3(0.075f, -0.0375f, 0), cam.position);
        up.OnPointerExit(Pointer);
        EngineHost.Run(0.1f);
        AssertNear(new Vector3(0.075f, -0.0375f, 0), cam.position);
    }

    [Fact]
    public void J25_DragSpinsThePlayerAndTheWheelZoomsTheUICameraWithinFive()
    {
        TestHost.StartScene();
        PublicAttribute.uiCameraFieldofViewValueFirstValue = 60;
        ControllerManager controller = ControllerManager.Instance;
        CharacterRotation area = GameObject.Find("loginMvcs/View/mainCanvas/clothingPanel/RotateArea").GetComponent<CharacterRotation>();
        Camera uiCamera = controller.view.clothingPanel.uiCamera;

        area.OnDrag(new PointerEventData { delta = new Vector2(20, 7) });
        controller.peopleDessControl.player = new GameObject("player");
        area.OnDrag(new PointerEventData { delta = new Vector2(20, 7) });
        Assert.Equal(10f, controller.peopleDessControl.player.transform.eulerAngles.y, 3);

        area.OnPointerEnter(Pointer);
        EngineHost.SetAxis("Mouse ScrollWheel", 0.2f);
        EngineHost.Run(0.1f);
        Assert.Equal(65f, uiCamera.fieldOfView, 3);
        EngineHost.SetAxis("Mouse ScrollWheel", -0.2f);
        EngineHost.Run(0.2f);
        Assert.Equal(55f, uiCamera.fieldOfView, 3);
        area.OnPointerExit(Pointer);
        EngineHost.SetAxis("Mouse ScrollWheel", 0.2f);
        EngineHost.Run(0.1f);
        Assert.Equal(55f, uiCamera.fieldOfView, 3);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void J25_EyesTurnWithinTwentyDegreesAndTheRightEyeFollows()
    {
        TestHost.StartScene();
        EasyTouchEyeView view = Ui("EyeView").GetComponent<EasyTouchEyeView>();
        view.circlelJoystick.onMove.Invoke(new Vector2(0, 5));
        IKSolverFullBodyControl rig = BuildRig();
        ControllerManager.Instance.iKController.ikSolver = rig;

        for (int i = 0; i < 4; i++)
        {
            Click("EyeView/CameraCenter/Btn_Holder/Btn_Up");
        }
        view.circlelJoystick.onMove.Invoke(new Vector2(12, 0));
        Assert.Equal(345f, rig.lEye.localEulerAngles.x, 2);
        Assert.Equal(348f, rig.lEye.localEulerAngles.y, 2);
        AssertNear(rig.lEye.forward, rig.rEye.forward);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void J25_CharacterPanelSwitchesActionAndClothesAndEveryCloseHidesIt()
    {
        TestHost.StartScene();
        GameObject panel = PreView.Instance.m_doubleClickPanel;
        ActionPanelSelect select = panel.GetComponent<ActionPanelSelect>();
        GameObject garment = new GameObject("coat");
        new GameObject("sleeve").transform.SetParent(garment.transform);
        panel.GetComponent<CharacterSettingPanel>().mBaseClothes = garment;
        panel.SetActive(true);
        EngineHost.Frame();

        Click("CharacterSettingPanel/PersonClothesStyle");
        Assert.Equal(new[] { false, true }, select.m_PersonAdjustPanels.Select(p => p.activeSelf));
        Assert.Same(select.m_PersonAdjustPanels[1].transform.Find("Content"), select.m_ChoosePanel.GetComponent<ScrollRect>().content);
        Assert.Equal(GameSetings.PersonAdjPanel.Clothes, ActionPanelSelect.m_PersonAdujstPanel);
        Click("CharacterSettingPanel/PersonActionDetails");
        Assert.Equal(new[] { true, false }, select.m_PersonAdjustPanels.Select(p => p.activeSelf));
        Assert.Same(select.m_PersonAdjustPanels[0].transform.Find("Content"), select.m_ChoosePanel.GetComponent<ScrollRect>().content);
        select.PersonAdjustPanel("Unknown");
        Assert.Equal(GameSetings.PersonAdjPanel.Action, ActionPanelSelect.m_PersonAdujstPanel);

        foreach (Action close in new Action[]
        {
            () => Click("CharacterSettingPanel/Btns/Confirm"),
            () => Click("CharacterSettingPanel/Btn_Close"),
            () => Click("CharacterSettingPanel/Btns/Cancel"),
            () => { EngineHost.KeyDown(KeyCode.Escape); EngineHost.Frame(); EngineHost.KeyUp(KeyCode.Escape); },
        })
        {
            garment.layer = garment.transform.GetChild(0).gameObject.layer = 5;
            GameManager.Instance.m_NowSelectItem = null;
            panel.SetActive(true);
            close();
            Assert.False(panel.activeSelf);
            Assert.Equal(0, garment.transform.GetChild(0).gameObject.layer);
            Assert.Same(garment, GameManager.Instance.m_NowSelectItem);
        }
        // Hidden already: nothing more happens.
        GameManager.Instance.m_NowSelectItem = null;
        Click("CharacterSettingPanel/Btns/Confirm");
        Assert.Null(GameManager.Instance.m_NowSelectItem);
        Assert.Empty(EngineHost.Exceptions);
    }

    /// <summary>
    /// The character a prefab brings: the rig under rotateObject ("Rig") with the FullBodyBipedIK references, and
    /// the animated skeleton with HandPoser in the same bone order; its first frame run (the solver's Start).
    /// </summary>
    static IKSolverFullBodyControl BuildRig()
    {
        GameObject character = new GameObject("character");
        character.SetActive(false);
        Transform rig = Bones(character, "Rig");
        Bones(character, "Skeleton").gameObject.AddComponent<HandPoser>();
        BipedReferences r = character.AddComponent<FullBodyBipedIK>().references;
        Func<string, Transform> at = path => rig.Find("hips/" + path);
        r.spine = new[] { rig.Find("hips"), at("spine"), at("spine/chest") };
        r.head = at("spine/chest/rig:head");
        r.leftUpperArm = at("spine/chest/lArm");
        r.leftForearm = at("spine/chest/lArm/lForearm");
        r.leftHand = at("spine/chest/lArm/lForearm/lHand");
        r.rightUpperArm = at("spine/chest/rArm");
        r.rightForearm = at("spine/chest/rArm/rForearm");
        r.rightHand = at("spine/chest/rArm/rForearm/rHand");
        r.leftThigh = at("lThigh");
        r.leftCalf = at("lThigh/lCalf");
        r.leftFoot = at("lThigh/lCalf/lFoot");
        r.rightThigh = at("rThigh");
        r.rightCalf = at("rThigh/rCalf");
        r.rightFoot = at("rThigh/rCalf/rFoot");
        IKSolverFullBodyControl control = character.AddComponent<IKSolverFullBodyControl>();
        control.rotateObject = rig;
        character.SetActive(true);
        EngineHost.Frame();
        return control;
    }

    /// <summary>One bone tree: each bone 0.2 above its parent; a hand holds five fingers with a joint each and a prop.</summary>
    static Transform Bones(GameObject character, string root)
    {
        Transform top = new GameObject(root).transform;
        top.SetParent(character.transform, false);
        string chest = "hips/spine/chest/";
        string[] paths = { chest + "rig:head/face/rig:lEye", chest + "rig:head/face/rig:rEye", chest + "lArm/lForearm/lHand", chest + "rArm/rForearm/rHand",
            "hips/lThigh/lCalf/lFoot", "hips/rThigh/rCalf/rFoot" };
        foreach (string path in paths.Concat(new[] { "l", "r" }.SelectMany(side => Enumerable.Range(0, 6).Select(i =>
            chest + side + "Arm/" + side + "Forearm/" + side + "Hand/" + side + "Finger" + i + (i < 5 ? "/joint" : "")))))
        {
            Transform t = top;
            foreach (string name in path.Split('/'))
            {
                Transform child = t.Find(name);
                if (child == null)
                {
                    child = new GameObject(name).transform;
                    child.SetParent(t, false);
                    child.localPosition = new Vector3(0, 0.2f, 0);
                }
                t = child;
            }
        }
        return top;
    }
}
