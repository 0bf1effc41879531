/*
 * Drives gizmo handles with the mouse. While no drag is active, each frame raycasts the UI layer
 * to pick a handle; while the left button is held, the picked handle's parent is moved or rotated.
 * Move handles are tagged body, yidong, or yidong plus an axis letter, and rotation rings are
 * tagged xz_ plus an axis letter and are outlined through their parent's SpinBall. On release, the
 * parent's final rotation or position is passed to the IK solver found on FullIKManagement.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class ModelDrage : MonoBehaviour
{
    IKNOdeControl ikNode;
    Camera cam;
    GameObject go;
    /// <summary>
    /// Holds the name of the handle under the cursor, or null when the last pick missed; it is
    /// shared by every instance.
    /// </summary>
    public static string btnName;
    Vector3 screenSpace;
    Vector3 offset;
    /// <summary>
    /// True while the left button is held; it freezes picking, so the grabbed handle stays selected
    /// even when the cursor leaves it.
    /// </summary>
    bool isDrage;
    float width;         
    float height;
    [HideInInspector]
    public GameObject sphere;
    float mouseX;
    float mouseY;
    Transform handleParent;
    [HideInInspector]
    public bool isMove;
    float moveSpeed = 0.05f;
    float rotateSpeed = 10;
    /// <summary>
    /// Set when a drag has rotated or moved a handle, telling the release branch which value to
    /// commit.
    /// </summary>
    bool isRot;
    bool isPot;
    GameObject mHighlight;

    SpinBall mSpinBall;
    /// <summary>
    /// handleParent and mSpinBall are cached only from the first rotation ring ever hovered; later
    /// hovers of other rings reuse that SpinBall for outlines.
    /// </summary>
    bool isGet = true;
    float rotValue;

    void Start()
    {
        cam = Camera.main;
         ikNode = GameObject.Find("FullIKManagement").GetComponent<IKNOdeControl>();
    }

    void OnTriggerEnter(Collider other)
    {

    }

    void Update()
    {
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);

        if (isDrage == false)
        {
            RaycastHit hit;

            int shortLayer = LayerMask.NameToLayer("UI");
            LayerMask mask = 1 << shortLayer;

            if (Physics.Raycast(ray, out hit, float.MaxValue, mask))
            {
                Debug.DrawLine(ray.origin, hit.point);

                go = hit.collider.gameObject;
                screenSpace = cam.WorldToScreenPoint(go.transform.position);
                // Keeps the offset between the handle and the cursor, projected at the handle's
                // own screen depth, so the handle does not jump to the cursor when dragging
                // starts.
                offset = go.transform.position - cam.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z));
                btnName = go.name;

                // A pick whose tag is in neither group leaves isMove unchanged from the previous
                // pick.
                if (go.tag == "body" || go.tag == "yidong" || go.tag == "yidongx" || go.tag == "yidongy" || go.tag == "yidongz")
                {
                    isMove = true;
                }
                
                if (go.transform.tag == "xz_x" || go.transform.tag == "xz_y" || go.transform.tag == "xz_z")
                {
                    isMove = false;

                    if (isGet){
                        handleParent = go.transform.parent;
                        isGet = false;
                        mSpinBall = handleParent.GetComponent<SpinBall>();
                    }

                    if(go.transform.tag == "xz_x"){
                        mSpinBall.SetOutlineList(0, true);
                    }else if(go.transform.tag == "xz_y") {
                        mSpinBall.SetOutlineList(1, true);
                    }else{
                        mSpinBall.SetOutlineList(2, true);
                    }
                        

                }else{

                    if(mSpinBall)
                        mSpinBall.SetOutlineList(0, false);
                }

            }            
            else
            {
                btnName = null;
            }

        }

        if (Input.GetMouseButton(0))
        {

            if (btnName != null)
            {
                DragThe();
            }

            if(isPot || isRot) {
                
                if(mHighlight.GetComponent<cakeslice.Outline>().eraseRenderer){
                    mHighlight.GetComponent<cakeslice.Outline>().eraseRenderer = false;
                }
              
            }else{

                // Reached when holding the button has not moved or rotated a handle, for example
                // when pressing on empty space; ExitCustom(true) then runs on every frame the
                // button stays down.
                ikNode.ExitCustom(true);
            }
            

            isDrage = true;
            
        }
        else if (Input.GetMouseButtonUp(0))
        {
            // On the release frame GetMouseButton(0) is already false, so this branch runs once
            // per click.
            isHit = false;
            if (isPot || isRot)
            {
                if (!mHighlight.GetComponent<cakeslice.Outline>().eraseRenderer)
                {
                    mHighlight.GetComponent<cakeslice.Outline>().eraseRenderer = true;
                    if (mSpinBall) mSpinBall.SetSpinList(0, true);
                }

            }
            
            isDrage = false;
            
            // Only one value is committed per release, with rotation taking precedence; the value
            // stored is the handle parent's world rotation or world position.
            if (isRot) {
                isRot = false;
                ikNode.ikSolver.AddrotDictionary(handleParent.rotation);
            } else if (isPot) {
                isPot = false;
                ikNode.ikSolver.AddrotPosition(handleParent.position);
            }
            
        }
        
    }

    /// <summary>
    /// Picking still runs on the press frame, before isDrage is set, so the drag mode chosen here
    /// is fixed when the button goes down.
    /// </summary>
    void DragThe() {
        
        if (isMove)
        {
          DragTheMove();
        }
        else
        {
            DragTheRotation();
        }
    }

    void DragTheRotation()
    {
        handleParent = go.transform.parent;
        if (go.transform.tag == "xz_x")
        {
            mHighlight = go;
            isRot = true;
            mouseX = Input.GetAxis("Mouse X");
            mouseY = Input.GetAxis("Mouse Y");
            mSpinBall.SetSpinList(0, false);
            // When the two mouse axes have opposite signs, the X delta is flipped so both deltas
            // add up: Y -2 and X 1 become -2 and -1, a sum of -3, and the ring turns by -3 * 10 *
            // -1 = 30 degrees.
            if (mouseY < 0 && mouseX > 0) {
                mouseX *= -1;
            }else if (mouseY > 0 && mouseX < 0)
            {
                mouseX *= -1;
            }
            // The angle depends only on the mouse delta and rotateSpeed, not on frame time.
            handleParent.Rotate(new Vector3(1 * Time.deltaTime, 0, 0), (mouseY + mouseX) * rotateSpeed * -1,Space.Self);
            isHit = true;
        }
        else if (go.transform.tag == "xz_y")
        {
            mHighlight = go;
            isRot = true;
            mouseX = Input.GetAxis("Mouse X");
            mouseY = Input.GetAxis("Mouse Y");
            mSpinBall.SetSpinList(1, false);
            isHit = true;
            if (mouseY < 0 && mouseX > 0)
            {
                mouseX *= -1;
            }
            else if (mouseY > 0 && mouseX < 0)
            {
                mouseX *= -1;
            }
            handleParent.Rotate(new Vector3(0, 1 * Time.deltaTime, 0), (mouseY + mouseX) * rotateSpeed * -1, Space.Self);
        }
        else if (go.transform.tag == "xz_z")
        {
            mHighlight = go;
            isRot = true;
            isHit = true;
            mouseX = Input.GetAxis("Mouse X");
            mouseY = Input.GetAxis("Mouse Y");
            mSpinBall.SetSpinList(2, false);
            if (mouseY < 0 && mouseX > 0)
            {
                mouseX *= -1;
            }
            else if (mouseY > 0 && mouseX < 0)
            {
                mouseX *= -1;
            }
           handleParent.Rotate(new Vector3(0, 0, 1 * Time.deltaTime), (mouseY + mouseX) * rotateSpeed * -1, Space.Self);
        }
    }

    /// <summary>
    /// True from the frame a handle is dragged until the mouse is released; because it is static,
    /// one value is shared by all instances.
    /// </summary>
    public static bool isHit=false;


    /// <summary>
    /// 进行移动
    /// </summary>
    void DragTheMove() {
        // Projects the cursor at the handle's picked depth and adds the grab offset, giving the
        // target position for the free-move handle.
        Vector3 currentScrrenSpase = new Vector3(Input.mousePosition.x, Input.mousePosition.y, screenSpace.z);
        Vector3 currenPosition = cam.ScreenToWorldPoint(currentScrrenSpase) + offset;
        handleParent = go.transform.parent;
        if (go.transform.tag == "yidong")
        {
            mHighlight = go;
            isPot = true;
            handleParent.position = currenPosition;
            isHit = true;
        }
        if (go.transform.tag == "yidongx")
        {
            mHighlight = go;
            isPot = true;
            mouseX = Input.GetAxis("Mouse X");
            mouseY = Input.GetAxis("Mouse Y");         
            // Axis moves use world axes and the summed mouse deltas, so X 2 and Y 1 move the
            // handle 3 * 0.05 = 0.15 units along world x. Unlike rotation there is no sign flip,
            // so motion with opposite signs cancels out.
            handleParent.position = new Vector3(handleParent.position.x + (mouseY + mouseX) * moveSpeed, handleParent.position.y, handleParent.position.z);
            isHit = true;
        }
        else if (go.transform.tag == "yidongy")
        {
            mHighlight = go;
            isPot = true;
            mouseX = Input.GetAxis("Mouse X");
            mouseY = Input.GetAxis("Mouse Y");
            handleParent.position = new Vector3(handleParent.position.x, handleParent.position.y + (mouseY + mouseX) * moveSpeed, handleParent.position.z);
            isHit = true;
        }
        else if (go.transform.tag == "yidongz")
        {
            mHighlight = go;
            isPot = true;
            mouseX = Input.GetAxis("Mouse X");
            mouseY = Input.GetAxis("Mouse Y");
            handleParent.position = new Vector3(handleParent.position.x, handleParent.position.y, handleParent.position.z + (mouseY + mouseX) * moveSpeed);
            isHit = true;
        }   
    }
}
