/*
 * Wires the build screen's UI controls to scene actions. On Awake it finds the UI component, the
 * 2D camera controller and the grid plane by scene path, and on Start it attaches the listeners.
 * Wall-shape buttons switch the camera controller into wall mode and set its BasicBuilding value.
 * The door and window buttons add a BrickWallFeature to the camera's current wall, and the
 * material buttons change the material of the camera's selected object. Every listener
 * dereferences the references cached in Awake, which Unity runs before Start.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using UnityEngine.Events;
using eWolfFences;

public class BuildModuleManager : MonoBehaviour
{
    BuildModuleUI mbuildUI;

    [HideInInspector]
    public List<GameObject> wallList = new List<GameObject>();


    CameraControl mCamera;

    BrickWallFeature wallFeature;

    FeatureBase mFeature;

    GameObject gridding;
    void Awake()
    {

        // GameObject.Find takes a hierarchy path and finds only active objects, so if any of these
        // objects is missing or inactive the result is null and GetComponent throws here.
        mbuildUI = GameObject.Find("UIRoot/BuildModuleUI").GetComponent<BuildModuleUI>();
        mCamera = GameObject.Find("Camera2D").GetComponent<CameraControl>();
        // The plane is cached here because once the grid toggle deactivates it, GameObject.Find
        // could no longer locate it to turn it back on.
        gridding = GameObject.Find("BuildModulePlane").gameObject;

    }

    // Use this for initialization
    void Start()
    {
        InitialLeftMenuBtn();
        InitialRightMenuBtn();

        InitialChartlet();
    }

    #region 底部UI

    void InitialLeftMenuBtn()
    {
        // Each wall-shape button runs the same two steps in this order: it calls WallEnabled, then
        // stores its own BasicBuilding value in the camera controller.
        mbuildUI.btnStretch.onClick.AddListener(delegate ()
        {
            mCamera.WallEnabled();
            mCamera.Basic = BasicBuilding.Stretch;
        });

        mbuildUI.btnSingleFace.onClick.AddListener(delegate ()
        {
            mCamera.WallEnabled();
            mCamera.Basic = BasicBuilding.SingleFace;
        });

        mbuildUI.btnHookFace.onClick.AddListener(delegate ()
        {
            mCamera.WallEnabled();
            mCamera.Basic = BasicBuilding.HookFace;
        });

        mbuildUI.btnAllSides.onClick.AddListener(delegate ()
        {
            mCamera.WallEnabled();
            mCamera.Basic = BasicBuilding.AllSides;
        });

        mbuildUI.btnVerticalWall.onClick.AddListener(delegate ()
        {
            mCamera.WallEnabled();
            mCamera.Basic = BasicBuilding.Vertical;
        });
        mbuildUI.btnCrossWall.onClick.AddListener(delegate (){
            mCamera.WallEnabled();
            mCamera.Basic = BasicBuilding.Cross;
        });

        mbuildUI.btnDoors.onClick.AddListener(delegate ()
        {
            // Each click adds a new BrickWallFeature to whatever object mCamera.wall holds, so
            // repeated clicks put several on that wall, and wallFeature keeps only the latest.
            wallFeature = mCamera.wall.AddComponent<BrickWallFeature>();
            wallFeature.Style = BrickWallFeature.BrickWallFeatureStyles.Gap;
            wallFeature.Width = 1.0f;
            // A FeatureBase is added beside the brick feature. An empty child GameObject is
            // parented under the wall before DrawUI is called.
            mFeature = mCamera.wall.AddComponent<FeatureBase>();
            GameObject go = new GameObject();
            go.transform.parent = mCamera.wall.transform;
            mFeature.DrawUI();
        });

       mbuildUI.btnWindows.onClick.AddListener(delegate ()
       {
           // This uses the same add step as the doors button but with the HoleRound style. It sets
           // no width and adds no FeatureBase or child object.
           wallFeature = mCamera.wall.AddComponent<BrickWallFeature>();
           wallFeature.Style = BrickWallFeature.BrickWallFeatureStyles.HoleRound;
       });
    }
    #endregion

    #region 中间UI
    void InitialChartlet()
    {
        mbuildUI.btnBrick.onClick.AddListener(delegate ()
        {
            // Unity's bool check on MObject rejects both null and destroyed objects, and the tag
            // test limits material swaps to objects tagged "wall".
            if(mCamera.MObject && mCamera.MObject.tag == "wall") {
                // Resources.Load resolves the path inside a Resources folder. If the asset is
                // missing or is not a Material, the as-cast gives null and that is what gets
                // assigned.
                mCamera.MObject.GetComponent<Renderer>().material = Resources.Load("FinalIK/Materials/RedBrickWall") as Material;
            }
           
        });

        mbuildUI.btnStone.onClick.AddListener(delegate ()
        {
            if (mCamera.MObject && mCamera.MObject.tag == "wall") {
                Debug.Log("tag");
                mCamera.MObject.GetComponent<Renderer>().material = Resources.Load("FinalIK/Materials/StoneWall") as Material;
            } else if (mCamera.MObject) {
                Debug.Log("add" + mCamera.MObject.name + "   " + mCamera.MObject.tag);
            }

        });

        mbuildUI.btnTimber.onClick.AddListener(delegate () {
            if (mCamera.MObject && mCamera.MObject.tag == "wall") {
                mCamera.MObject.GetComponent<Renderer>().material = Resources.Load("FinalIK/Materials/WoodenPannelsA") as Material;
            }
         
        });
    }
    #endregion

    #region 右边UI

    void InitialRightMenuBtn()
    {
        // The visibility of the grid plane follows the toggle's new value directly.
        mbuildUI.toShowHidden.onValueChanged.AddListener(delegate (bool isShow)
        {
            gridding.SetActive(isShow);
        });

        mbuildUI.toRoof.onValueChanged.AddListener(delegate (bool isShow)
        {

        });
        mbuildUI.toPlayer.onValueChanged.AddListener(delegate (bool isShow)
        {

        });

        mbuildUI.toWall.onValueChanged.AddListener(delegate (bool isShow)
        {

        });

        mbuildUI.toCamera.onValueChanged.AddListener(delegate (bool isShow)
       {

        });

        mbuildUI.toPreview.onValueChanged.AddListener(delegate (bool isShow)
        {

        });
    }
    #endregion

    // Update is called once per frame
    void Update()
    {

    }

    private void FixedUpdate()
    {
    }
}
