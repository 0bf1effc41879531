/*
 * Aims the character's eyes from a joystick or four step buttons. Each input goes to OnCircleMove.
 * It turns the left eye's local angles against the input and keeps each axis only if the new angle
 * stays inside (-20, 20) degrees. It then copies the left eye's world rotation onto the right eye.
 */
using UnityEngine;
using UnityEngine.Events;
using MVCS;
using DG.Tweening;
using UnityEngine.UI;

public class EasyTouchEyeView : MonoBehaviour
{
    private ControllerManager controller;
    public ETCJoystick circlelJoystick;
    private Transform eye;
    private float x, y;
    private Button btnUp, btnDown, btnLeft, btnRight;

    void Start()
    {
        controller = ControllerManager.Instance;
        circlelJoystick.onMove.AddListener(OnCircleMove);
        Transform holder = transform.Find("CameraCenter/Btn_Holder");
        btnUp = holder.Find("Btn_Up").GetComponent<Button>();
        btnDown = holder.Find("Btn_Down").GetComponent<Button>();
        btnLeft = holder.Find("Btn_Left").GetComponent<Button>();
        btnRight = holder.Find("Btn_Right").GetComponent<Button>();
        // The four step buttons are switched on in case they are inactive in the scene.
        SetActive(btnUp.gameObject); SetActive(btnDown.gameObject); SetActive(btnLeft.gameObject); SetActive(btnRight.gameObject);
        btnUp.onClick.AddListener(() => { OnCircleMove(new Vector2(0, 5)); });
        btnDown.onClick.AddListener(() => { OnCircleMove(new Vector2(0, -5)); });
        btnLeft.onClick.AddListener(() => { OnCircleMove(new Vector2(-5, 0)); });
        btnRight.onClick.AddListener(() => { OnCircleMove(new Vector2(5, 0)); });
    }

    private void SetActive(GameObject obj)
    {
        if (!obj.activeSelf)
        { obj.SetActive(true); }
    }

    public void OnCircleMove(Vector2 vec)
    {
        Debug.Log(vec);
        if (controller.iKController.ikSolver && controller.iKController.ikSolver.lEye)
        {
            eye = controller.iKController.ikSolver.lEye;
            // Input is negated, so pushing up lowers the x angle. CheckAngle maps Unity's 0..360
            // reading into -180..180, so 355 - 5 = 350 becomes -10 and is accepted.
            x = CheckAngle(eye.localEulerAngles.x + vec.y * -1);
            y = CheckAngle(eye.localEulerAngles.y + vec.x * -1);
            if (x> -20 && x< 20)
            {
                eye.localEulerAngles = new Vector3(x, eye.localEulerAngles.y, eye.localEulerAngles.z);
            }
            if (y > -20 && y < 20)
            {
                eye.localEulerAngles = new Vector3(eye.localEulerAngles.x, y, eye.localEulerAngles.z);
            }
            controller.iKController.ikSolver.rEye.rotation = eye.rotation;
        }
    }

    public float CheckAngle(float value)
    {
        // Shifts by 180 and back: 350 gives 170, which is returned as -10; 10 gives -170, which is
        // returned as 10.
        float angle = value - 180;
        if (angle > 0)
            return angle - 180;
        return angle + 180;
    }

    void Update()
    {
    }
}
