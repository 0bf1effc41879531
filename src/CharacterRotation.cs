/*
 * Lets the pointer spin the player model and zoom the clothing panel's UI camera. Hovering enables
 * wheel zoom, which keeps an offset clamped to -5..5 and adds it to the base field of view.
 * Dragging turns the player about world up.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using MVCS;

public class CharacterRotation : MonoBehaviour, IDragHandler, IPointerEnterHandler, IPointerExitHandler
{
    public bool isIdlerWheel;
    private ControllerManager controller;
    private Transform cameraPosition;
    private float speed = 0.5f;//调节速度
    private float distance;
    private float mousespeed = 10;
    public Transform headPosition;

    private void Start()
    {
        controller = ControllerManager.Instance;
        cameraPosition = controller.view.clothingPanel.uiCamera.transform;
    }
    void Update()
    {
        if (isIdlerWheel)
        {
            float _Scroll = controller.inputControl.MouseScrollWheel * mousespeed;//控制速度

            // The offset is updated and then clamped: at 4 with a wheel reading of 0.2, 4 + 0.2*10
            // = 6 becomes 5.
            distance = Mathf.Clamp(distance += _Scroll, -5f, 5f);
            cameraPosition.GetComponent<Camera>().fieldOfView = distance + PublicAttribute.uiCameraFieldofViewValueFirstValue;
        }
    }

    private void OnDisable()
    {
        distance = 0;
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (controller.peopleDessControl.player)
        {
            // A 20-pixel horizontal drag turns the player 20*0.5 = 10 degrees.
            controller.peopleDessControl.player.transform.Rotate(Vector3.up * eventData.delta.x * speed, Space.World);
        }
    }

    public void OnPointerEnter(PointerEventData eventData)
    {
        isIdlerWheel = true;
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        isIdlerWheel = false;
    }
}
