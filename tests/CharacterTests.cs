/*
 * Drives the start scene's camera joysticks, character rotation area, eye view, character settings
 * panel, IK posing handles, wall builder and 2D eraser through simulated input, and checks the
 * resulting transforms, undo stacks and textures. Every test first calls TestHost.StartScene, then
 * feeds input in one of two ways: it invokes handlers directly, or it sets mouse, key and axis
 * state on EngineHost and steps frames with Frame or Run, where Run(0.1f) spans five frames.
 * BuildRig, Bones and Handle assemble the character and its posing handles. Eraser, Stroke and
 * Alpha set up, paint and read the 2D view, and Drag and PressAltZ wrap repeated input sequences.
 * Most tests that step frames end by asserting that EngineHost recorded no exceptions.
 */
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
using static TestHost;

/// <summary>
/// Camera joysticks, character view, IK posing, wall builder and 2D eraser in the start's scene; the
/// character rig and the posing handles, which a character prefab would bring, are built here.
/// </summary>
public class CharacterTests
{
    /// <summary>
    /// One empty event shared by every handler call that needs no position or delta, so down, up,
    /// enter and exit calls all reuse it.
    /// </summary>
    static readonly PointerEventData Pointer = new PointerEventData();

    /// <summary>
    /// Compares positions by the length of their difference with a tolerance of 0.001, which
    /// absorbs float error from rotations and per-frame steps; the failure message shows both
    /// vectors.
    /// </summary>
    static void AssertNear(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).magnitude < 1e-3f, expected + " != " + actual);
    }

    [Fact]
    public void SticksAndStepButtonsMoveAndTurnTheMainCamera()
    {
        TestHost.StartScene();
        Transform cam = Camera.main.transform;
        // A full forward stick (0, 1) moves the camera one 0.075 step along z, and the assert
        // expects the result at exactly (0, 0, 0.075), so the camera must start at the origin.
        Ui<EasyTouchMoveRotation>("UIRoot/EasyTouch").et_position.onMove.Invoke(new Vector2(0, 1));
        AssertNear(new Vector3(0, 0, 0.075f), cam.position);
        Click("UIRoot/EasyTouch/Rotation/Btn_Holder/Btn_Up");
        // One click on the up button pitches by half a degree; 359.5 is -0.5 wrapped into the 0 to
        // 360 range of eulerAngles.
        Assert.Equal(359.5f, cam.eulerAngles.x, 3);

        LongPressButton right = Ui<LongPressButton>("UIRoot/EasyTouch/Position/Btn_Holder/Btn_Right");
        // The button is held for Run(0.1f), five frames of 0.02 each, and then released.
        right.OnPointerDown(Pointer);
        EngineHost.Run(0.1f);
        right.OnPointerUp(Pointer);
        EngineHost.Run(0.1f);
        // The hold adds 5 × 0.5 × 0.075 = 0.1875 along the camera's right axis; the Run after
        // OnPointerUp must add nothing more, which the total also checks.
        AssertNear(new Vector3(0, 0, 0.075f) + cam.right * 5 * 0.5f * 0.075f, cam.position);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void SticksClampEachAxisAndAHeldButtonStopsWhenThePointerLeaves()
    {
        TestHost.StartScene();
        Transform cam = Camera.main.transform;
        EasyTouchMoveRotation sticks = Ui<EasyTouchMoveRotation>("UIRoot/EasyTouch");
        // A stick value of 3 on x is clamped to 1, so only one 0.075 step is taken, not 0.225.
        sticks.et_position.onMove.Invoke(new Vector2(3, 0));
        // The vertical down button then moves the camera 0.075 down, giving (0.075, -0.075, 0).
        Click("UIRoot/EasyTouch/Vertical/Btn_Holder/Btn_Down");
        AssertNear(new Vector3(0.075f, -0.075f, 0), cam.position);
        // The turning stick clamps -2 to -1 just as the moving one does, so yaw changes by only
        // half a degree, to 359.5.
        sticks.et_around.onMove.Invoke(new Vector2(-2, 0));
        Assert.Equal(359.5f, cam.eulerAngles.y, 3);

        LongPressButton up = Ui<LongPressButton>("UIRoot/EasyTouch/Vertical/Btn_Holder/Btn_Up");
        // One frame of holding adds half a step, 0.0375, taking y from -0.075 to -0.0375; after
        // OnPointerExit the next five frames add nothing, so leaving the button ends the hold the
        // way releasing it does.
        up.OnPointerDown(Pointer);
        EngineHost.Frame();
        up.OnPointerExit(Pointer);
        EngineHost.Run(0.1f);
        AssertNear(new Vector3(0.075f, -0.0375f, 0), cam.position);
    }

    [Fact]
    public void DragSpinsThePlayerAndTheWheelZoomsTheUICameraWithinFive()
    {
        TestHost.StartScene();
        // Sets the field of view the zoom is measured from; the asserts below expect the UI camera
        // to stay within 5 of this 60.
        PublicAttribute.uiCameraFieldofViewValueFirstValue = 60;
        ControllerManager controller = ControllerManager.Instance;
        CharacterRotation area = GameObject.Find("loginMvcs/View/mainCanvas/clothingPanel/RotateArea").GetComponent<CharacterRotation>();
        // With no player assigned yet the drag has nothing to turn and must not throw, which the
        // final exception check covers.
        area.OnDrag(new PointerEventData { delta = new Vector2(20, 7) });
        controller.peopleDessControl.player = new GameObject("player");
        area.OnDrag(new PointerEventData { delta = new Vector2(20, 7) });
        // A horizontal delta of 20 gives 10 degrees of yaw on the player.
        Assert.Equal(10f, controller.peopleDessControl.player.transform.eulerAngles.y, 3);

        area.OnPointerEnter(Pointer);
        EngineHost.SetAxis("Mouse ScrollWheel", 0.2f);
        EngineHost.Run(0.1f);
        // Five frames of wheel 0.2 with the pointer inside raise the UI camera's field of view to
        // 65, its upper limit of 60 + 5.
        Assert.Equal(65f, controller.view.clothingPanel.uiCamera.fieldOfView, 3);
        EngineHost.SetAxis("Mouse ScrollWheel", -0.2f);
        // Ten frames of wheel -0.2 drive it down to the lower limit, 55.
        EngineHost.Run(0.2f);
        area.OnPointerExit(Pointer);
        EngineHost.SetAxis("Mouse ScrollWheel", 0.2f);
        EngineHost.Run(0.1f);
        // After OnPointerExit a positive wheel no longer zooms, so the value stays at the clamped
        // 55.
        Assert.Equal(55f, controller.view.clothingPanel.uiCamera.fieldOfView, 3);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void EyesTurnWithinTwentyDegreesAndTheRightEyeFollows()
    {
        TestHost.StartScene();
        EasyTouchEyeView view = Ui<EasyTouchEyeView>("UIRoot/EyeView");
        // Moving the eye joystick before a solver is assigned must not throw; the final exception
        // check covers it.
        view.circlelJoystick.onMove.Invoke(new Vector2(0, 5));
        IKSolverFullBodyControl rig = BuildRig();
        // The eye view reads the solver through ControllerManager's iKController, so the rig is
        // assigned there before the eyes are turned.
        ControllerManager.Instance.iKController.ikSolver = rig;
        for (int i = 0; i < 4; i++)
        {
            // Four up clicks pitch the left eye; together with the stick move below, the result is
            // checked against the twenty degree limit.
            Click("UIRoot/EyeView/CameraCenter/Btn_Holder/Btn_Up");
        }
        view.circlelJoystick.onMove.Invoke(new Vector2(12, 0));
        // 345 and 348 are -15 and -12 degrees wrapped, both within the limit.
        AssertNear(new Vector3(345, 348, 0), rig.lEye.localEulerAngles);
        // The right eye ends up facing exactly where the left one does.
        AssertNear(rig.lEye.forward, rig.rEye.forward);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void CharacterPanelSwitchesActionAndClothesAndEveryCloseHidesIt()
    {
        TestHost.StartScene();
        GameObject panel = PreView.Instance.m_doubleClickPanel;
        ActionPanelSelect select = panel.GetComponent<ActionPanelSelect>();
        // A coat with one child is set as the panel's base clothes; every close below is expected
        // to reset that child's layer and reselect the coat.
        GameObject garment = new GameObject("coat");
        new GameObject("sleeve").transform.SetParent(garment.transform);
        panel.GetComponent<CharacterSettingPanel>().mBaseClothes = garment;
        panel.SetActive(true);
        // One frame lets the panel's components start up before its buttons are clicked.
        EngineHost.Frame();
        // Clicking PersonClothesStyle must show panel 1 and hide panel 0, and PersonActionDetails
        // the reverse. Each time, the choose panel's ScrollRect content switches to the shown
        // panel's Content child, and the static m_PersonAdujstPanel holds the matching enum value.
        foreach (int shown in new[] { 1, 0 })
        {
            Click("UIRoot/CharacterSettingPanel/" + (shown == 1 ? "PersonClothesStyle" : "PersonActionDetails"));
            Assert.Equal(new[] { shown == 0, shown == 1 }, select.m_PersonAdjustPanels.Select(p => p.activeSelf));
            Assert.Same(select.m_PersonAdjustPanels[shown].transform.Find("Content"), select.m_ChoosePanel.GetComponent<ScrollRect>().content);
            Assert.Equal((GameSetings.PersonAdjPanel)shown, ActionPanelSelect.m_PersonAdujstPanel);
        }
        // An unknown name changes nothing: panel 0, shown by the last loop pass, stays on.
        select.PersonAdjustPanel("Unknown");
        Assert.True(select.m_PersonAdjustPanels[0].activeSelf);

        foreach (Action close in new Action[]
        {
            () => Click("UIRoot/CharacterSettingPanel/Btns/Confirm"),
            () => Click("UIRoot/CharacterSettingPanel/Btn_Close"),
            () => Click("UIRoot/CharacterSettingPanel/Btns/Cancel"),
            () => { EngineHost.KeyDown(KeyCode.Escape); EngineHost.Frame(); EngineHost.KeyUp(KeyCode.Escape); },
        })
        {
            // Layer 5 is Unity's built-in UI layer. Every close must put the garment's child back
            // on layer 0 and set the garment as GameManager's selected item, so both are reset
            // before each close.
            garment.transform.GetChild(0).gameObject.layer = 5;
            GameManager.Instance.m_NowSelectItem = null;
            panel.SetActive(true);
            close();
            Assert.False(panel.activeSelf);
            Assert.Equal(0, garment.transform.GetChild(0).gameObject.layer);
            Assert.Same(garment, GameManager.Instance.m_NowSelectItem);
        }
        // Escape with the panel hidden reselects nothing.
        GameManager.Instance.m_NowSelectItem = null;
        // Escape while the panel is already hidden must leave the selection null.
        EngineHost.KeyDown(KeyCode.Escape);
        EngineHost.Frame();
        Assert.Null(GameManager.Instance.m_NowSelectItem);
    }

    [Fact]
    public void DraggingAMoveHandleAndARingMovesAndTurnsItsParentAndPushesTheUndoEntry()
    {
        TestHost.StartScene();
        IKSolverFullBodyControl rig = BuildRig();
        // The IKNOdeControl on FullIKManagement is handed the rig, and the left hand and its
        // effector are selected, so the handle drags act on that hand.
        GameObject.Find("FullIKManagement").GetComponent<IKNOdeControl>().ikSolver = rig;
        rig.ikEffector = rig.script.solver.leftHandEffector;
        rig.selectObj = rig.leftHand;
        new GameObject("handles", typeof(ModelDrage));
        Transform gizmo = Handle(new Vector3(0, 0, 5), "yidongx");
        Transform ball = Handle(new Vector3(3, 0, 5), "xz_x");

        // A drag with Mouse X 0.4 and Mouse Y 0.2 on the yidongx handle moves its holder along x
        // only, to 0.15, while y and z stay put.
        Drag(gizmo.position, 0.4f, 0.2f);
        AssertNear(new Vector3(0.15f, 0, 5), gizmo.position);
        // The drag pushes one undo entry: the left hand effector onto potTransforms and the
        // holder's new position onto potVector3.
        Assert.Same(rig.script.solver.leftHandEffector, rig.potTransforms.Last());
        Assert.Equal(gizmo.position, rig.potVector3.Last());

        Drag(ball.position, 0.3f, 0.2f);
        // The xz_x ring turns its holder about x to 335, which is -25 degrees wrapped; the ring's
        // outline gets eraseRenderer set and the x spin marker is active.
        Assert.Equal(335f, ball.eulerAngles.x, 2);
        Assert.True(ball.GetComponentInChildren<Outline>().eraseRenderer);
        Assert.True(ball.GetComponent<SpinBall>().spinList[0].activeSelf);
        // The ring pushes the selected left hand bone onto rotTransform; popping it with
        // RotLeftControlZ leaves the hand at the recorded x of 335.
        Assert.Same(rig.leftHand, rig.rotTransform.Last());
        rig.RotLeftControlZ();
        Assert.Equal(335f, rig.leftHand.eulerAngles.x, 2);

        // Pressing off the handles leaves posing and pushes nothing.
        ControllerManager.Instance.allItemControl.nowOperatingType = EnumController.OperatingType.CustomAction;
        // This press lands where no handle is, at x -5.
        Drag(new Vector3(-5, 0, 5), 0.4f, 0.2f);
        // A press that misses switches the operating type from CustomAction back to Item. The move
        // stack still holds only the first drag's entry, and the rotation stack stays empty after
        // the pop above.
        Assert.Equal(EnumController.OperatingType.Item, ControllerManager.Instance.allItemControl.nowOperatingType);
        Assert.Single(rig.potTransforms);
        Assert.Empty(rig.rotTransform);

        // After a ring, a free-move handle follows the cursor at its depth.
        Transform free = Handle(new Vector3(-3, 0, 5), "yidong");
        // The yidong handle is pressed and the cursor is moved by screen position; the holder
        // lands on the world point under the cursor at its own depth of 5, (-3, 1, 5).
        EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(free.position));
        EngineHost.Frame();
        EngineHost.MouseDown(0);
        EngineHost.Frame();
        EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(new Vector3(-3, 1, 5)));
        EngineHost.Frame();
        AssertNear(new Vector3(-3, 1, 5), free.position);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void RigMapsBonesEyesFingersAndSliders()
    {
        TestHost.StartScene();
        IKSolverFullBodyControl rig = BuildRig();
        // Bones are looked up by path under rotateObject, the Rig tree that BuildRig hands the
        // component; the chest serves as waists.
        Transform chest = rig.rotateObject.Find("hips/spine/chest");
        Assert.Same(chest.Find("rig:head"), rig.head);
        Assert.Same(chest, rig.waists);
        Assert.Same(chest.Find("rArm/rForearm/rHand"), rig.rightHand);
        Assert.Same(rig.rotateObject.Find("hips/lThigh/lCalf/lFoot"), rig.leftFoot);
        Assert.Same(chest.Find("rig:head/face/rig:lEye"), rig.lEye);
        Assert.Same(chest.Find("rig:head/face/rig:rEye"), rig.rEye);
        Assert.Equal(15, rig.ikNodeRotation.Count);
        // fingerL holds the joint of each of lFinger0 to lFinger4, in that order; lFinger5, which
        // has no joint, is not in it.
        Assert.Equal(Enumerable.Range(0, 5).Select(i => rig.leftHand.Find("lFinger" + i + "/joint")), rig.fingerL);
        Assert.Equal(5, rig.fingerR.Count);
        // Building the rig leaves the Skeleton component disabled; InitialValue below is what
        // enables it.
        Assert.False(rig.Skeleton.enabled);
        rig.GetSliderValue();
        // GetSliderValue copies the right-hand slider of the custom actions panel into sliderR.
        Assert.Equal(ControllerManager.Instance.view.customActionsPanel.SliderR, rig.sliderR);
    }

    [Fact]
    public void RigFollowsTheSkeletonPastATenthAndAfterItIsTurnedOff()
    {
        TestHost.StartScene();
        IKSolverFullBodyControl rig = BuildRig();
        Transform skeleton = rig.Skeleton.transform;
        Transform hand = skeleton.Find("hips/spine/chest/lArm/lForearm/lHand");
        // The skeleton sits 0.05 from the rig, less than a tenth, so InitialValue enables the
        // Skeleton but leaves rotateObject at the origin.
        hand.localPosition = new Vector3(0.1f, 0.3f, 0);
        skeleton.position = new Vector3(0.05f, 0, 0);
        rig.InitialValue();
        Assert.True(rig.Skeleton.enabled);
        Assert.Equal(Vector3.zero, rig.rotateObject.position);
        // Now the offset is about 0.206, the length of (0.05, 0.2, 0), so the rig follows and its
        // left hand lands on the skeleton's hand.
        skeleton.position = new Vector3(0.05f, 0.2f, 0);
        rig.InitialValue();
        AssertNear(hand.position, rig.leftHand.position);

        // Turning synchronization off disables the Skeleton. The rig's yaw has not caught up after
        // twenty frames (0.4), but after ten more the left hand again matches the turned
        // skeleton's hand.
        skeleton.Rotate(0, 90, 0);
        rig.SetSkeletonSynchronization(false);
        Assert.False(rig.Skeleton.enabled);
        EngineHost.Run(0.4f);
        Assert.Equal(0f, rig.rotateObject.eulerAngles.y, 2);
        EngineHost.Run(0.2f);
        AssertNear(hand.position, rig.leftHand.position);

        // The position sync copies local positions only, down to the deepest bones.
        skeleton.Find("hips/spine").localRotation = Quaternion.Euler(0, 0, 30);
        hand.localPosition = new Vector3(0, 0.1f, 0);
        // IKBOdeSynchronizationPosition copies each bone's localPosition down to the hand, but not
        // the spine's 30 degree roll, which stays 0 on the rig.
        rig.IKBOdeSynchronizationPosition();
        Assert.Equal(0f, rig.rotateObject.Find("hips/spine").localEulerAngles.z, 2);
        Assert.Equal(hand.localPosition, rig.leftHand.localPosition);
    }

    [Fact]
    public void UndoStacksRestoreLastFirstAndClear()
    {
        TestHost.StartScene();
        IKSolverFullBodyControl rig = BuildRig();
        // Popping both stacks while they are empty must not throw.
        rig.RotLeftControlZ();
        rig.PotLeftControlZ();
        rig.selectObj = rig.head;
        // AddrotDictionary pushes the selected bone with the given rotation: first the head with
        // 10 about x, then the left hand with 20 about y.
        rig.AddrotDictionary(Quaternion.Euler(10, 0, 0));
        rig.selectObj = rig.leftHand;
        rig.AddrotDictionary(Quaternion.Euler(0, 20, 0));
        // Pops run last first: the first pop applies the hand's 20 and leaves the head at 0, and
        // the second applies the head's 10.
        rig.RotLeftControlZ();
        Assert.Equal(new[] { 0f, 20f }, new[] { rig.head.eulerAngles.x, rig.leftHand.eulerAngles.y }.Select(a => (float)Math.Round(a, 2)));
        rig.RotLeftControlZ();
        Assert.Equal(10f, rig.head.eulerAngles.x, 2);

        rig.ikEffector = rig.script.solver.rightFootEffector;
        // AddrotPosition pushes the right foot effector with (1, 2, 3); popping moves the effector
        // there and leaves potVector3 empty.
        rig.AddrotPosition(new Vector3(1, 2, 3));
        rig.PotLeftControlZ();
        Assert.Equal(new Vector3(1, 2, 3), rig.ikEffector.position);
        Assert.Empty(rig.potVector3);
        Assert.Empty(rig.rotVector3);

        rig.AddrotPosition(Vector3.one);
        rig.AddrotDictionary(Quaternion.identity);
        // ResetList empties both the move stack and the rotation stack.
        rig.ResetList();
        Assert.Empty(rig.potTransforms);
        Assert.Empty(rig.rotTransform);
    }

    [Fact]
    public void MoveRotationSetsTheWeightsThatAddScenesNeeds()
    {
        TestHost.StartScene();
        IKSolverFullBodyControl rig = BuildRig();
        IKSolverFullBodyBiped solver = rig.script.solver;
        IKEffector[] ends = { solver.leftHandEffector, solver.rightHandEffector, solver.leftFootEffector, solver.rightFootEffector };
        Transform target = new GameObject("target").transform;
        target.SetParent(new GameObject("stage").transform);
        // The target's world position is the stage's (4, 0, 0) plus its local (1, 2, 3), so (5, 2,
        // 3).
        target.parent.position = new Vector3(4, 0, 0);
        target.localPosition = new Vector3(1, 2, 3);

        // MoveRotation(true) sets position and rotation weight 1 on the four hand and foot
        // effectors and places the right foot effector on its bone.
        rig.MoveRotation(true);
        Assert.All(ends, e => Assert.Equal(new[] { 1f, 1f }, new[] { e.positionWeight, e.rotationWeight }));
        Assert.Equal(rig.rightFoot.position, solver.rightFootEffector.position);
        // With the weights on, AddScenes index 5 puts the left hand effector on the target.
        rig.AddScenes(solver, 5, target);
        Assert.Equal(target.position, solver.leftHandEffector.position);

        rig.MoveRotation(false);
        Assert.All(ends, e => Assert.Equal(new[] { 0f, 0f }, new[] { e.positionWeight, e.rotationWeight }));
        // With the weights at 0, index 6 puts the right hand effector on its bone rather than on
        // the target.
        rig.AddScenes(solver, 6, target);
        Assert.Equal(rig.rightHand.position, solver.rightHandEffector.position);
        // An end effector counts its rotation weight too, another effector only its position weight.
        solver.rightHandEffector.rotationWeight = solver.effectors[1].rotationWeight = 1;
        // With the right hand's rotation weight at 1, its effector goes to the target.
        // effectors[1] has rotation weight 1 but position weight 0, so index 1 leaves it off the
        // target.
        rig.AddScenes(solver, 6, target);
        rig.AddScenes(solver, 1, target);
        Assert.Equal(target.position, solver.rightHandEffector.position);
        Assert.NotEqual(target.position, solver.effectors[1].position);
    }

    /// <summary>
    /// The character a prefab brings: the rig under rotateObject ("Rig") with the FullBodyBipedIK references, and
    /// the animated skeleton with HandPoser in the same bone order; its first frame run (the solver's Start).
    /// </summary>
    static IKSolverFullBodyControl BuildRig()
    {
        // The character stays inactive while its components are added and wired, so Unity gives
        // them no Awake or OnEnable before the bones are set. Activating it and running one frame
        // then starts them with everything in place.
        GameObject character = new GameObject("character");
        character.SetActive(false);
        Transform rig = Bones(character, "Rig");
        // Skeleton gets the same bone names and layout as Rig, so the two trees match bone for
        // bone; HandPoser goes on its root.
        Bones(character, "Skeleton").gameObject.AddComponent<HandPoser>();
        BipedReferences r = character.AddComponent<FullBodyBipedIK>().references;
        // at resolves paths under hips; the spine array lists hips, spine and chest in that order.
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
        // rotateObject points at the Rig tree, the one the biped references use, and not at
        // Skeleton.
        character.AddComponent<IKSolverFullBodyControl>().rotateObject = rig;
        character.SetActive(true);
        EngineHost.Frame();
        return character.GetComponent<IKSolverFullBodyControl>();
    }

    /// <summary>One bone tree, each bone 0.2 above its parent; a hand holds five fingers with a joint each, then a prop.</summary>
    static Transform Bones(GameObject character, string root)
    {
        // Every path is walked segment by segment, and a bone is created only when Find misses, so
        // shared prefixes such as hips/spine/chest exist once. Each new bone sits 0.2 above its
        // parent in local y, so lHand, six levels down, is 1.2 up the chain from the root.
        Transform top = new GameObject(root).transform;
        top.SetParent(character.transform, false);
        string chest = "hips/spine/chest/";
        string[] paths = { chest + "rig:head/face/rig:lEye", chest + "rig:head/face/rig:rEye", "hips/lThigh/lCalf/lFoot", "hips/rThigh/rCalf/rFoot" };
        // Fingers 0 to 4 of each hand end in a joint child and finger 5 does not; for s = l this
        // gives paths like .../lHand/lFinger0/joint and .../lHand/lFinger5.
        foreach (string path in paths.Concat(new[] { "l", "r" }.SelectMany(s => Enumerable.Range(0, 6).Select(i =>
            chest + s + "Arm/" + s + "Forearm/" + s + "Hand/" + s + "Finger" + i + (i < 5 ? "/joint" : "")))))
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

    /// <summary>
    /// A handle on the UI layer with its outline, under the holder that it moves or turns; a ring's holder is the
    /// SpinBall, with the ring's outline and a spin marker for the x axis.
    /// </summary>
    static Transform Handle(Vector3 position, string tag)
    {
        Transform holder = new GameObject("holder").transform;
        holder.position = position;
        // Name and tag are both the given string, and the handle goes on the layer named UI; the
        // BoxCollider gives presses something to hit.
        GameObject handle = new GameObject(tag, typeof(BoxCollider), typeof(Outline)) { tag = tag, layer = LayerMask.NameToLayer("UI") };
        handle.transform.SetParent(holder, false);
        // Only tags beginning with xz make a ring. The holder gets a SpinBall whose outlineList
        // receives the handle's Outline and whose spinList receives one marker at index 0.
        if (tag.StartsWith("xz"))
        {
            SpinBall ball = holder.gameObject.AddComponent<SpinBall>();
            ball.outlineList.Add(handle.GetComponent<Outline>());
            ball.spinList.Add(new GameObject("spin"));
        }
        return holder;
    }

    /// <summary>Points at a world point, holds the left button for five frames with the mouse axes set, releases.</summary>
    static void Drag(Vector3 at, float x, float y)
    {
        // The cursor is placed and one frame runs before the button goes down, so the press starts
        // over the point. The axes then act for five frames, and one frame after release lets the
        // button-up be seen.
        EngineHost.SetMousePosition(Camera.main.WorldToScreenPoint(at));
        EngineHost.Frame();
        EngineHost.MouseDown(0);
        EngineHost.SetAxis("Mouse X", x);
        EngineHost.SetAxis("Mouse Y", y);
        EngineHost.Run(0.1f);
        EngineHost.MouseUp(0);
        EngineHost.Frame();
    }

    [Fact]
    public void WallTypesTakeADoorAWindowAndAMaterialWhatIsNoWallTakesNoneAndTheGridHides()
    {
        TestHost.StartScene();
        CameraControl builder = GameObject.Find("Camera2D").GetComponent<CameraControl>();
        GameObject plane = GameObject.Find("BuildModulePlane");
        string[] materials = { "brick", "stone", "timber" };
        // Nothing picked, then a box that is no wall, picked by a left click through the builder's camera.
        Array.ForEach(materials, m => Click("UIRoot/BuildModuleUI/leftMenu/chartlet/" + m));
        // A box with a collider and a renderer but no wall parts, at depth 5 under the builder's
        // screen-centre click.
        GameObject box = new GameObject("box", typeof(BoxCollider), typeof(MeshRenderer));
        box.transform.position = new Vector3(0, 0, 5);
        EngineHost.SetMousePosition(new Vector3(960, 540, 0));
        EngineHost.MouseDown(0);
        EngineHost.Frame();
        EngineHost.MouseUp(0);
        Assert.Same(box, builder.MObject);
        // The box is no wall, so the material clicks leave its material null.
        Array.ForEach(materials, m => Click("UIRoot/BuildModuleUI/leftMenu/chartlet/" + m));
        Assert.Null(box.GetComponent<Renderer>().material);

        string[] types = { "stretch", "singleFace", "hookFace", "allSides", "verticalWall", "crossWall" };
        // Each wall-type button sets Basic to the BasicBuilding value at that button's index in
        // types.
        for (int i = 0; i < types.Length; i++)
        {
            Click("UIRoot/BuildModuleUI/leftMenu/basicsWall/" + types[i]);
            Assert.Equal((BasicBuilding)i, builder.Basic);
        }
        // Doors then windows add a Gap feature of width 1 and a HoleRound feature to the wall, in
        // that order, and the wall ends up with exactly one child.
        Click("UIRoot/BuildModuleUI/leftMenu/doorsWindows/doors");
        Click("UIRoot/BuildModuleUI/leftMenu/doorsWindows/windows");
        BrickWallFeature[] features = builder.wall.GetComponents<BrickWallFeature>();
        Assert.Equal(new[] { BrickWallFeature.BrickWallFeatureStyles.Gap, BrickWallFeature.BrickWallFeatureStyles.HoleRound }, features.Select(f => f.Style).ToArray());
        Assert.Equal(1f, features[0].Width);
        Assert.Equal(1, builder.wall.transform.childCount);
        string[] names = { "RedBrickWall", "StoneWall", "WoodenPannelsA" };
        // brick, stone and timber apply RedBrickWall, StoneWall and WoodenPannelsA to the wall's
        // renderer.
        for (int i = 0; i < materials.Length; i++)
        {
            Click("UIRoot/BuildModuleUI/leftMenu/chartlet/" + materials[i]);
            Assert.Equal(names[i], builder.wall.GetComponent<Renderer>().material.name);
        }

        Toggle grid = Ui<Toggle>("UIRoot/BuildModuleUI/rightMenu/griddingUI/showHidden");
        // The toggle's value change shows or hides BuildModulePlane at once, with no frame
        // stepped.
        grid.isOn = false;
        Assert.False(plane.activeSelf);
        grid.isOn = true;
        Assert.True(plane.activeSelf);
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void RightDragErasesAndLeftDragRestoresAlongTheCurveAndAltZUndoes()
    {
        TestHost.StartScene();
        // StartWorkForBrush starts the eraser on the full opaque texture; here the right button
        // (1) erases and the left button (0) restores.
        EraseMask erase = Eraser();
        erase.StartWorkForBrush();
        Vector2[] stroke = { new Vector2(-12, -12), new Vector2(-8, 0), new Vector2(12, 0) };
        Stroke(erase, 1, stroke);
        // The stroke bends below the straight line from (-8, 0) to (12, 0): (-5, -6) and (0, -5)
        // are cleared while (0, 0) and (0, 3) stay opaque, and the end point (12, 0) is cleared.
        Assert.Equal(new[] { 0f, 0f, 0f, 1f, 1f }, new[] { Alpha(erase, -5, -6), Alpha(erase, 0, -5), Alpha(erase, 12, 0), Alpha(erase, 0, 0), Alpha(erase, 0, 3) });
        // The same stroke with the left button restores what it crosses, so (0, -5) is opaque
        // again.
        Stroke(erase, 0, stroke);
        Assert.Equal(1f, Alpha(erase, 0, -5));

        // Alt+Z undoes only while the brush toggle is on.
        PressAltZ();
        Assert.Equal(1f, Alpha(erase, 0, -5));
        ControllerManager.Instance.view.twoDBrushPanel.StartbrushToggle.isOn = true;
        // With the toggle on, the first Alt+Z undoes the restoring stroke and the second undoes
        // the erasing stroke. The third, with nothing left to undo, changes nothing.
        PressAltZ();
        Assert.Equal(0f, Alpha(erase, 0, -5));
        PressAltZ();
        PressAltZ();
        Assert.Equal(1f, Alpha(erase, 0, -5));
        Assert.Empty(EngineHost.Exceptions);
    }

    [Fact]
    public void StartWorkMasksAllAndTheEndEventFiresAtTheRate()
    {
        TestHost.StartScene();
        EraseMask erase = Eraser();
        Texture2D source = (Texture2D)erase.uiTex.texture;
        // eraserStartEvent and eraserEndEvent count how often each one fires.
        erase.rate = 10;
        int starts = 0, ends = 0;
        erase.eraserStartEvent = () => starts++;
        erase.eraserEndEvent = () => ends++;
        // StartWork clears the displayed texture to alpha 0 while the source texture keeps alpha
        // 1, so the image now shows a separate texture.
        erase.StartWork();
        Assert.Equal(new[] { 0f, 1f }, new[] { Alpha(erase, 0, 0), source.GetPixel(20, 20).a });

        // A dot (29 of 1600 pixels) stays below the rate; a stroke passes it; a later stroke is ignored.
        Stroke(erase, 0, new Vector2(0, 0));
        // Run(0.5f) gives the eraser twenty-five frames; the first stroke fires the start event
        // once.
        EngineHost.Run(0.5f);
        Assert.Equal(new[] { 1, 0 }, new[] { starts, ends });
        // This stroke sweeps two segments, 20 and 30 long, with a brush about 7 pixels wide,
        // several hundred of the 1600 pixels. That is well past the rate, so the end event fires
        // once and the start event does not fire again.
        Stroke(erase, 0, new Vector2(-15, -10), new Vector2(-15, 10), new Vector2(15, 10));
        EngineHost.Run(0.5f);
        Assert.Equal(new[] { 1, 1 }, new[] { starts, ends });
        // Once the end event has fired, later strokes are ignored, so (10, -15) stays transparent.
        Stroke(erase, 0, new Vector2(0, -15), new Vector2(5, -15), new Vector2(15, -15));
        Assert.Equal(0f, Alpha(erase, 10, -15));
    }

    [Fact]
    public void CursorFollowsAndTheWheelSizesTheBrushWhileBothFlagsAreOn()
    {
        TestHost.StartScene();
        EraseMask erase = Eraser();
        Slider brush = ControllerManager.Instance.view.twoDBrushPanel.brushSlider;
        // Both flags must be on for the cursor to follow the mouse and the wheel to size the
        // brush.
        PublicAttribute.isOpenBrushTriggle = PublicAttribute.isOpenErasureTriggle = true;
        erase.OnPointerEnter(Pointer);
        Assert.True(erase.cursorTexture.gameObject.activeSelf && !Cursor.visible);
        EngineHost.SetMousePosition(new Vector3(100, 200, 0));
        // One frame with wheel 0.5 moves the brush slider to 55 and puts the cursor image at the
        // mouse position.
        EngineHost.SetAxis("Mouse ScrollWheel", 0.5f);
        EngineHost.Frame();
        Assert.Equal(new Vector3(100, 200, 0), erase.cursorTexture.rectTransform.position);
        Assert.Equal(55f, brush.value);

        // With the erasure flag off, the cursor stays at (100, 200) although the mouse moved to
        // (300, 200), and the wheel, still at 0.5, leaves the slider at 55.
        PublicAttribute.isOpenErasureTriggle = false;
        EngineHost.SetMousePosition(new Vector3(300, 200, 0));
        EngineHost.Frame();
        Assert.Equal(new Vector3(100, 200, 0), erase.cursorTexture.rectTransform.position);
        Assert.Equal(55f, brush.value);
        // OnPointerExit hides the cursor image and shows the system cursor again.
        erase.OnPointerExit(Pointer);
        Assert.True(!erase.cursorTexture.gameObject.activeSelf && Cursor.visible);
    }

    /// <summary>
    /// The 2D view: the main camera orthographic over the screen, one world unit a pixel, the eraser's image in
    /// the middle of the screen showing a 40×40 opaque texture, a brush of radius 3.
    /// </summary>
    static EraseMask Eraser()
    {
        // Both flags start off, so each test turns on only what it needs.
        PublicAttribute.isOpenBrushTriggle = PublicAttribute.isOpenErasureTriggle = false;
        Camera cam = Camera.main;
        // A half height of 540 with the camera at (960, 540) makes one world unit one pixel with
        // the origin at the bottom-left, so screen points and world points coincide.
        cam.orthographic = true;
        cam.orthographicSize = 540;
        cam.transform.position = new Vector3(960, 540, -10);
        EraseMask erase = GameObject.Find("loginMvcs/View/mainCanvas/EraseMask").GetComponent<EraseMask>();
        // The image centre is at (960, 540), the point that Stroke offsets from.
        erase.transform.position = new Vector3(960, 540, 0);
        Texture2D texture = new Texture2D(40, 40);
        // All 40 × 40 = 1600 pixels are opaque red.
        texture.SetPixels(Enumerable.Repeat(Color.red, 1600).ToArray());
        erase.uiTex.texture = texture;
        erase.brushSize = 3;
        return erase;
    }

    /// <summary>Holds a mouse button over the points (offsets from the image's centre): down, drags, up.</summary>
    static void Stroke(EraseMask erase, int button, params Vector2[] points)
    {
        Vector2 centre = new Vector2(960, 540);
        // The button goes down and a frame runs before OnPointerDown, so the held button is known
        // when the stroke starts; the first point is the press and the rest are drags.
        EngineHost.MouseDown(button);
        EngineHost.Frame();
        erase.OnPointerDown(new PointerEventData { position = centre + points[0] });
        foreach (Vector2 point in points.Skip(1))
        {
            erase.OnDrag(new PointerEventData { position = centre + point });
        }
        erase.OnPointerUp(Pointer);
        // One frame after release lets the button-up be seen before the next stroke.
        EngineHost.MouseUp(button);
        EngineHost.Frame();
    }

    static float Alpha(EraseMask erase, int x, int y)
    {
        // Offsets are taken from pixel (20, 20), the centre of the 40 × 40 texture, at one pixel
        // per screen unit; Alpha(erase, -5, -6) reads pixel (15, 14).
        return ((Texture2D)erase.uiTex.texture).GetPixel(20 + x, 20 + y).a;
    }

    static void PressAltZ()
    {
        // Both keys are held for one frame and released with a frame after, so each call is one
        // press of Alt+Z.
        EngineHost.KeyDown(KeyCode.LeftAlt);
        EngineHost.KeyDown(KeyCode.Z);
        EngineHost.Frame();
        EngineHost.KeyUp(KeyCode.LeftAlt);
        EngineHost.KeyUp(KeyCode.Z);
        EngineHost.Frame();
    }
}
