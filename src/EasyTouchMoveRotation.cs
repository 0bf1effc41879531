/*
 * Drives the main camera from four on-screen joysticks and their step buttons. Two of them turn
 * the camera, one moves it along its own right and forward axes, and one shifts its local x and y.
 * Start wires every input to the four ET handlers: a button click sends a full step of 1, and a
 * LongPressButton action sends half a step. Each handler clamps the input and multiplies it by the
 * left panel's Firstspeed and a per-kind factor. It then changes the camera Transform cached from
 * Camera.main at Start.
 */
using UnityEngine;
using UnityEngine.Events;
using MVCS;
using DG.Tweening;
using UnityEngine.UI;

public class EasyTouchMoveRotation : MonoBehaviour
{
    public ETCJoystick et_rotation, et_around, et_position, et_vertical;
    private Transform btn_rotation, btn_around, btn_position, btn_vertical;

    private Transform mainCamera;
    private ControllerManager cont;
    /// <summary>
    /// Scratch value shared by all handlers and recomputed on each call; nothing carries over
    /// between calls.
    /// </summary>
    private float valueSpeed;
    /// <summary>
    /// Serialized public fields take the Inspector's values, so the defaults below may not be the
    /// ones in use.
    /// </summary>
    [SerializeField]
    public float moveSpeed = 0.0015f;
    [SerializeField]
    public float rotSpeed = 0.01f;

    void Start()
    {
        cont = ControllerManager.Instance;
        et_rotation.onMove.AddListener(ETRotation);
        et_around.onMove.AddListener(ETAround);
        et_position.onMove.AddListener(ETPosition);
        et_vertical.onMove.AddListener(ETVertical);
        // The thumb's label is hidden while the rotation or position joystick is touched and shown
        // again on release; the other two joysticks keep theirs.
        et_rotation.onTouchStart.AddListener(() => { et_rotation.transform.Find("Thumb/Image/Text").gameObject.SetActive(false); });
        et_rotation.onTouchUp.AddListener(() => { et_rotation.transform.Find("Thumb/Image/Text").gameObject.SetActive(true); });
        et_position.onTouchStart.AddListener(() => { et_position.transform.Find("Thumb/Image/Text").gameObject.SetActive(false); });
        et_position.onTouchUp.AddListener(() => { et_position.transform.Find("Thumb/Image/Text").gameObject.SetActive(true); });

        // Each joystick's step buttons sit under a Btn_Holder sibling. Find returns null if the
        // path is absent, and the calls below would then throw.
        btn_position = et_position.transform.parent.Find("Btn_Holder");
        btn_vertical = et_vertical.transform.parent.Find("Btn_Holder");
        btn_rotation = et_rotation.transform.parent.Find("Btn_Holder");
        btn_around = et_around.transform.parent.Find("Btn_Holder");
        mainCamera = Camera.main.transform;

        btn_position.Find("Btn_Up").GetComponent<Button>().onClick.AddListener(() => { ETPosition(new Vector2(0, 1)); });
        btn_position.Find("Btn_Down").GetComponent<Button>().onClick.AddListener(() => { ETPosition(new Vector2(0, -1)); });
        btn_position.Find("Btn_Left").GetComponent<Button>().onClick.AddListener(() => { ETPosition(new Vector2(-1, 0)); });
        btn_position.Find("Btn_Right").GetComponent<Button>().onClick.AddListener(() => { ETPosition(new Vector2(1, 0)); });

        btn_vertical.Find("Btn_Up").GetComponent<Button>().onClick.AddListener(() => { ETVertical(new Vector2(0, 1)); });
        btn_vertical.Find("Btn_Down").GetComponent<Button>().onClick.AddListener(() => { ETVertical(new Vector2(0, -1)); });

        btn_rotation.Find("Btn_Up").GetComponent<Button>().onClick.AddListener(() => { ETRotation(new Vector2(0, 1)); });
        btn_rotation.Find("Btn_Down").GetComponent<Button>().onClick.AddListener(() => { ETRotation(new Vector2(0, -1)); });
        btn_rotation.Find("Btn_Left").GetComponent<Button>().onClick.AddListener(() => { ETRotation(new Vector2(-1, 0)); });
        btn_rotation.Find("Btn_Right").GetComponent<Button>().onClick.AddListener(() => { ETRotation(new Vector2(1, 0)); });

        btn_around.Find("Btn_Right").GetComponent<Button>().onClick.AddListener(() => { ETAround(new Vector2(1, 0)); });
        btn_around.Find("Btn_Left").GetComponent<Button>().onClick.AddListener(() => { ETAround(new Vector2(-1, 0)); });

        // These long-press actions use half the click step, for example (0, 0.5) against (0, 1).
        btn_position.Find("Btn_Up").GetComponent<LongPressButton>().action = BtnUpPosition;
        btn_position.Find("Btn_Down").GetComponent<LongPressButton>().action = BtnDownPosition;
        btn_position.Find("Btn_Left").GetComponent<LongPressButton>().action = BtnLeftPosition;
        btn_position.Find("Btn_Right").GetComponent<LongPressButton>().action = BtnRightPosition;

        btn_vertical.Find("Btn_Up").GetComponent<LongPressButton>().action = BtnUpPositionUp;
        btn_vertical.Find("Btn_Down").GetComponent<LongPressButton>().action = BtnDownPositionDown;

        btn_rotation.Find("Btn_Up").GetComponent<LongPressButton>().action = BtnUpRotation;
        btn_rotation.Find("Btn_Down").GetComponent<LongPressButton>().action = BtnDownRotation;
        btn_rotation.Find("Btn_Left").GetComponent<LongPressButton>().action = BtnLeftRotation;
        btn_rotation.Find("Btn_Right").GetComponent<LongPressButton>().action = BtnRightRotation;

        btn_around.Find("Btn_Right").GetComponent<LongPressButton>().action = BtnRightRotationRight;
        btn_around.Find("Btn_Left").GetComponent<LongPressButton>().action = BtnLeftRotationLeft;
    }

    /// <summary>
    /// 向上移动
    /// </summary>
    public void BtnUpPosition()
    {
        ETPosition(new Vector2(0, 0.5f));
    }

    /// <summary>
    /// 向下移动
    /// </summary>
    public void BtnDownPosition()
    {
        ETPosition(new Vector2(0, -0.5f));
    }

    /// <summary>
    /// 向左移动
    /// </summary>
    public void BtnLeftPosition()
    {
        ETPosition(new Vector2(-0.5f, 0));
    }

    /// <summary>
    /// 向右移动
    /// </summary>
    public void BtnRightPosition()
    {
        ETPosition(new Vector2(0.5f, 0));
    }

    /// <summary>
    /// 垂直向上移动
    /// </summary>
    public void BtnUpPositionUp()
    {
        ETVertical(new Vector2(0, 0.5f));
    }

    /// <summary>
    /// 垂直向下移动
    /// </summary>
    public void BtnDownPositionDown()
    {
        ETVertical(new Vector2(0, -0.5f));
    }

    /// <summary>
    /// 旋转上
    /// </summary>
    public void BtnUpRotation()
    {
        ETRotation(new Vector2(0, 0.5f));
    }

    /// <summary>
    /// 旋转下
    /// </summary>
    public void BtnDownRotation()
    {
        ETRotation(new Vector2(0, -0.5f));
    }

    /// <summary>
    /// 旋转左
    /// </summary>
    public void BtnLeftRotation()
    {
        ETRotation(new Vector2(-0.5f, 0));
    }

    /// <summary>
    /// 旋转右
    /// </summary>
    public void BtnRightRotation()
    {
        ETRotation(new Vector2(0.5f, 0));
    }

    /// <summary>
    /// 旋转右 around
    /// </summary>
    public void BtnRightRotationRight()
    {
        ETAround(new Vector2(0.5f, 0));
    }

    /// <summary>
    /// 旋转左 around
    /// </summary>
    public void BtnLeftRotationLeft()
    {
        ETAround(new Vector2(-0.5f, 0));
    }

    private Vector2 SetVector2(Vector2 v2)
    {
        // Each component is clamped on its own to [-1, 1], so (3, -0.4) becomes (1, -0.4); the
        // vector's length is not limited.
        if (v2.x > 1)
        {
            v2.x = 1;
        }
        else if (v2.x < -1)
        {
            v2.x = -1;
        }
        if (v2.y > 1)
        {
            v2.y = 1;
        }
        else if (v2.y < -1)
        {
            v2.y = -1;

        }
        return v2;
    }

    private void ETRotation(Vector2 v2)
    {
        v2 = SetVector2(v2);
        // Pitch moves against v2.y, yaw moves with v2.x, and roll is forced to 0. With Firstspeed
        // 100 and rotSpeed 0.01, one click of (0, 1) lowers x by 1 degree.
        valueSpeed = cont.leftPanelControl.Firstspeed * rotSpeed;
        mainCamera.eulerAngles = new Vector3(mainCamera.eulerAngles.x + v2.y * -1 * valueSpeed, mainCamera.eulerAngles.y + v2.x * valueSpeed, 0);
    }

    private void ETAround(Vector2 v2)
    {
        v2 = SetVector2(v2);
        valueSpeed = cont.leftPanelControl.Firstspeed * rotSpeed;
        // Same formula as ETRotation, so the around joystick and its buttons turn the camera the
        // same way for the same input.
        mainCamera.eulerAngles = new Vector3(mainCamera.eulerAngles.x + v2.y * -1 * valueSpeed, mainCamera.eulerAngles.y + v2.x * valueSpeed, 0);
    }

    private void ETPosition(Vector2 v2)
    {
        v2 = SetVector2(v2);
        // With Firstspeed 100 and moveSpeed 0.0015, a full step moves 0.15 units per call.
        valueSpeed = cont.leftPanelControl.Firstspeed * moveSpeed;
        // Zero components are skipped, so a pure left or right input makes only one Translate
        // call.
        if (v2.x != 0)
        {
            // Both moves use the camera's own axes in world space, so with a tilted camera a
            // forward move also changes height.
            mainCamera.Translate(mainCamera.right * v2.x * valueSpeed, Space.World);
        }
        if (v2.y != 0)
        {
            mainCamera.Translate(mainCamera.forward * v2.y * valueSpeed, Space.World);
        }
    }

    private void ETVertical(Vector2 v2)
    {
        v2 = SetVector2(v2);
        valueSpeed = cont.leftPanelControl.Firstspeed * moveSpeed;
        // Changes local x and y directly, relative to the parent and not to where the camera
        // faces; the buttons only send y.
        mainCamera.localPosition = new Vector3(mainCamera.localPosition.x + v2.x * valueSpeed, mainCamera.localPosition.y + v2.y * valueSpeed, mainCamera.localPosition.z);
    }
}
