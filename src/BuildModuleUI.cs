/*
 * Looks up the build screen's buttons, toggles and input field by child name once in Awake and
 * exposes them as public fields for other components to attach listeners to. The left menu holds
 * wall-shape, door and window, and material buttons; the right menu holds grid, object, camera and
 * image-layer controls. Because the lookup runs in Awake, scripts that read these fields in their
 * own Start find them filled. The fields are hidden in the Inspector because code fills them, not
 * the editor.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildModuleUI : MonoBehaviour
{
    Transform mLeftMenu;

    [HideInInspector]
    public Button btnStretch;
    [HideInInspector]
    public Button btnSingleFace;
    [HideInInspector]
    public Button btnHookFace;
    [HideInInspector]
    public Button btnAllSides;
    [HideInInspector]
    public Button btnVerticalWall;
    [HideInInspector]
    public Button btnCrossWall;
    [HideInInspector]
    public Button btnDoors;
    [HideInInspector]
    public Button btnWindows;
    [HideInInspector]
    public Button btnBrick;
    [HideInInspector]
    public Button btnStone;
    [HideInInspector]
    public Button btnTimber;

    Transform mRigthMenu;
    [HideInInspector]
    public Toggle toShowHidden;
    [HideInInspector]
    public Toggle toRoof;
    [HideInInspector]
    public Toggle toPlayer;
    [HideInInspector]
    public Toggle toWall;
    [HideInInspector]
    public Toggle toCamera;
    [HideInInspector]
    public Toggle toPreview;
    [HideInInspector]
    public Button btnImport;
    [HideInInspector]
    public Button btnAdd;
    [HideInInspector]
    public Button btnSubtract;
    [HideInInspector]
    public InputField inputField;


    void Awake()
    {
        InitialUI();
    }

    #region 初始化
    /// <summary>
    /// Transform.Find matches a child name, or a slash-separated path, below the transform it is
    /// called on. If a child is renamed or missing, the result is null and the next Find or
    /// GetComponent throws, so the prefab hierarchy must match these names exactly.
    /// </summary>
    void InitialUI()
    {
        #region 左边按钮初始化
        //左边
        mLeftMenu = transform.Find("leftMenu");

        //基础墙体
        Transform basicsWall = mLeftMenu.Find("basicsWall");
        // The six wall-shape buttons all sit under basicsWall. BuildModuleManager maps each one to
        // a BasicBuilding value.
        btnStretch = basicsWall.Find("stretch").GetComponent<Button>();
        btnSingleFace = basicsWall.Find("singleFace").GetComponent<Button>();
        btnHookFace = basicsWall.Find("hookFace").GetComponent<Button>();
        btnAllSides = basicsWall.Find("allSides").GetComponent<Button>();
        btnVerticalWall = basicsWall.Find("verticalWall").GetComponent<Button>();
        btnCrossWall = basicsWall.Find("crossWall").GetComponent<Button>();

        //门窗
        Transform doorsWindows = mLeftMenu.Find("doorsWindows");
        btnDoors = doorsWindows.Find("doors").GetComponent<Button>();
        btnWindows = doorsWindows.Find("windows").GetComponent<Button>();

        //贴图
        Transform chartlet = mLeftMenu.Find("chartlet");
        btnBrick = chartlet.Find("brick").GetComponent<Button>();
        btnStone = chartlet.Find("stone").GetComponent<Button>();
        btnTimber = chartlet.Find("timber").GetComponent<Button>();
        #endregion

        #region 右边按钮初始化
        // The right-menu groups are looked up under this transform, held in the field as it is
        // named.
        mRigthMenu = transform.Find("rightMenu");
        //网格UI
        Transform griddingUI = mRigthMenu.Find("griddingUI");
        toShowHidden = griddingUI.Find("showHidden").GetComponent<Toggle>();
        //隔离UI
        Transform objectUI = mRigthMenu.Find("objectUI");
        toRoof = objectUI.Find("roof").GetComponent<Toggle>();
        toPlayer = objectUI.Find("player").GetComponent<Toggle>();
        toWall = objectUI.Find("wall").GetComponent<Toggle>();
        //相机UI
        Transform cameraUI = mRigthMenu.Find("cameraUI");
        toCamera = cameraUI.Find("camera").GetComponent<Toggle>();
        toPreview = cameraUI.Find("preview").GetComponent<Toggle>();
        //图层UI
        Transform imangUI = mRigthMenu.Find("imangUI");
        // imangUI is already a Transform, so its .transform is the same object.
        btnImport = imangUI.transform.Find("importPicture").GetComponent<Button>();
        btnAdd = imangUI.transform.Find("add").GetComponent<Button>();
        btnSubtract = imangUI.transform.Find("subtract").GetComponent<Button>();
        inputField = imangUI.transform.Find("inputField").GetComponent<InputField>();
        #endregion

    }
    #endregion
}
