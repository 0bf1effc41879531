/*
 * Drives a posable character: it maps the bones referenced by the FinalIK FullBodyBipedIK
 * component onto matching bones under rotateObject, records their starting pose, and lets callers
 * pin or release the IK hand and foot effectors. Awake must run its steps in order: the IK
 * component is fetched first because Initial reads its references, and Init then reads the
 * remapped hand bones to collect fingers. Pose is copied between rotateObject and the HandPoser's
 * hierarchy by walking both trees child by child, either at once or after a delay. Rotation and
 * effector-position edits are pushed onto paired undo lists and popped one at a time.
 */
using UnityEngine;
using RootMotion.FinalIK;
using System.Collections.Generic;
using System;
using System.Collections;
using UnityEngine.UI;
using MVCS;
using MVCS.UI;
using SEngine;
using Object = UnityEngine.Object;

/// <summary>
/// Needs FullBodyBipedIK, CharacterItem and WonmanClothes on the same GameObject and a HandPoser in
/// its children, since Awake fetches them with GetComponent calls and uses the IK component and the
/// HandPoser right away.
/// </summary>
public class IKSolverFullBodyControl : MonoBehaviour
{
    /// <summary>
    /// Root against which the bone lookups are resolved; the synchronization methods pair its
    /// children with the HandPoser's children by index, so the two trees must match in structure.
    /// </summary>
    [Header("旋转物体")]
    public Transform rotateObject;

    [HideInInspector, Header("头")] public Transform head;  //  当前的头
    [HideInInspector, Header("腰")] public Transform waist; //  当前的腰
    /// <summary>
    /// Filled from spine[2] when the IK spine has more than two bones, otherwise from spine[1].
    /// </summary>
    [HideInInspector, Header("腰")] public Transform waists; //  当前的腰
    [HideInInspector, Header("左肩")] public Transform leftShoulder; //  当前的左肩
    [HideInInspector, Header("左手肘")] public Transform leftElbow; //  当前的左手肘
    [HideInInspector, Header("左手")] public Transform leftHand; //  当前的左手
    [HideInInspector, Header("右肩")] public Transform rightShoulder; //  右肩
    [HideInInspector, Header("右手肘")] public Transform rightElbow; //  右手肘
    [HideInInspector, Header("右手")] public Transform rightHand; //  右手

    [HideInInspector, Header("左腿")] public Transform leftLeg; //  当前的左腿
    [HideInInspector, Header("左膝盖")] public Transform leftKnee; //  左膝盖
    [HideInInspector, Header("左脚")] public Transform leftFoot; //  左脚

    [HideInInspector, Header("右腿")] public Transform rightLeg; //  右腿
    [HideInInspector, Header("右膝盖")] public Transform rightKnee; //  右膝盖
    [HideInInspector, Header("右脚")] public Transform rightFoot; //  右脚
    [HideInInspector]
    public FullBodyBipedIK script;

    [HideInInspector]
    public string nodeInformation;
    /// <summary>
    /// Receives the fifteen remapped bones in the order Initial resolves them, from head to
    /// rightFoot.
    /// </summary>
    private List<Transform> boneNode = new List<Transform>();  //  骨骼节点
    [HideInInspector]
    // 左手手指
    public List<Transform> fingerL = new List<Transform>();                                                //  左手
    [HideInInspector]
    // 右手手指
    public List<Transform> fingerR = new List<Transform>();                                               //  右手
    /// <summary>
    /// Starting angle of each first-level finger bone: local Y for the fifth finger, local Z for
    /// the others.
    /// </summary>
    private List<float> hideL = new List<float>();                                              //  一级手指隐藏
    private List<float> hideR = new List<float>();
    [HideInInspector]
    // 左手slider
    public Slider[] sliderL = new Slider[5];
    [HideInInspector] // 右手slider
    public Slider[] sliderR = new Slider[5];
    [HideInInspector]
    public List<Quaternion> euFingerL = new List<Quaternion>();
    [HideInInspector]
    public List<Quaternion> euFingerR = new List<Quaternion>();
    string objName;                                                                             //  获取物体层级名
    /// <summary>
    /// The original IK reference bones, in the same order as boneNode, collected before the fields
    /// are remapped.
    /// </summary>
    private List<Transform> referencesList=new List<Transform>();                               //  ik的参数

    /// <summary>
    /// Starting local Euler angles of ikNodeList, index for index.
    /// </summary>
    [HideInInspector]
    public List<Vector3> ikNodeRotation=new List<Vector3>();
    /// <summary>
    /// Starting local positions of ikNodeList, index for index.
    /// </summary>
    [HideInInspector]
    public List<Vector3> ikNodeMove=new List<Vector3>();
    [HideInInspector]
    public List< Transform> ikNodeList =new List< Transform>();       //ik的节点列表
    
    [HideInInspector]
    public Transform lEye, rEye;//眼睛
    #region 
    [HideInInspector]
    public List<Quaternion> rotVector3 = new List<Quaternion>();                                //  rot的储存角度
    [HideInInspector]
    public List<Transform> rotTransform = new List<Transform>();                                //  rot的储存物体

    [HideInInspector]
    public List<Vector3> potVector3 = new List<Vector3>();                                      //  pot的储存物体坐标信息
    /// <summary>
    /// Undo stack paired with potVector3 by index.
    /// </summary>
    [HideInInspector]
    public List<IKEffector> potTransforms = new List<IKEffector>();                              //  pot的储存信息
    #endregion
    [HideInInspector]
    public Transform selectObj;                                                                 //  选择的物体
    [HideInInspector]
    public IKEffector ikEffector;
    [HideInInspector]
    public Animator animator;
    /// <summary>
    /// Index of the top undo entry; -1 when the stack is empty.
    /// </summary>
    int rotValue;
    int potValue;
    WonmanClothes wonman;

    /// <summary>
    /// Holds the latest eye match from GetEye; the recursive search writes a deeper match here
    /// instead of passing it back up through the return value.
    /// </summary>
    Transform eyeValue;

    public HandPoser Skeleton
    {
        get { return mSkeleton; }
        set { mSkeleton = value; }
    }
    public CharacterItem CharacterItem
    {
        get { return mItem; }
        set { mItem = value; }
    }
    private HandPoser mSkeleton;
    private CharacterItem mItem;
    MeshCollider[] collider;
    private void Awake()
    {
        MeshCollider[] colliders = rotateObject.GetComponentsInChildren<MeshCollider>();
      
        // The HandPoser starts disabled; SetSkeletonSynchronization and InitialValue turn it on.
        mSkeleton = GetComponentInChildren<HandPoser>();

        mSkeleton.enabled = false;

        // Must be fetched before Initial, which reads every bone from script.references.
        script = GetComponent<FullBodyBipedIK>();

        mItem = GetComponent<CharacterItem>();

        wonman = GetComponent<WonmanClothes>();

        Initial();                                                                              //  获取父物体层级名
        // Init must follow Initial because it reads leftHand and rightHand after they have been
        // remapped under rotateObject.
        Init();

        // The eye names reuse the head name's prefix before the first colon; for a head named
        // "A:Head" the searches look for "A:lEye" and "A:rEye".
        string strHead = head.name.Split(':')[0];

        lEye = GetEye(head,strHead+":lEye");
       
         rEye = GetEye(head, strHead+":rEye");
    }

    private void Start()
    {
        animator = GetComponent<Animator>();
    }

    /// <summary>
    /// 获取眼睛
    /// </summary>
    /// <param name="eyeTransform">位置</param>
    /// <param name="eyeName">命名</param>
    /// <returns></returns>
    Transform GetEye(Transform eyeTransform,string eyeName)
    {
        // Depth-first search by exact name: a direct child match is returned at once, otherwise
        // each child with children is searched, and a deeper match is left in eyeValue, which is
        // returned after the loop.
        for (int i = 0; i < eyeTransform.childCount; i++)
        {
            if (eyeTransform.GetChild(i).name == eyeName)
            {
                eyeValue= eyeTransform.GetChild(i);
              
                return eyeValue;
            }
            else
            {
                if (eyeTransform.GetChild(i).childCount > 0)
                {

                    GetEye(eyeTransform.GetChild(i), eyeName);


                }
                else
                {
                    continue;
                }
            }
        }

        return eyeValue;
    }

    /// <summary>
    /// 初始化获取对应的手指节点
    /// </summary>
    public void Init()
    {
        //  左手
        for (int i = 0; i < leftHand.childCount; i++)
        {
            // Only the first five children count as fingers, which keeps fingerL within the five
            // slots of sliderL; the first child of each is its first-level bone.
            if (i < 5)
            {
                fingerL.Add(leftHand.GetChild(i).GetChild(0));
                // The fifth child is recorded by its local Y angle, the others by local Z.
                if (i == 4)
                {
                    hideL.Add(fingerL[i].localEulerAngles.y);
                }
                else
                {
                    hideL.Add(fingerL[i].localEulerAngles.z);
                }
            }
        }
        //  右手
        for (int i = 0; i < rightHand.childCount; i++)
        {
            if (i < 5)
            {
                fingerR.Add(rightHand.GetChild(i).GetChild(0));
                if (i == 4)
                {
                    hideR.Add(fingerR[i].localEulerAngles.y);
                }
                else
                {
                    hideR.Add(fingerR[i].localEulerAngles.z);
                }
            }
        }

        // 保存初始值
        ikNodeList.Add(head);
        ikNodeList.Add(waist);
        ikNodeList.Add(waists);
        ikNodeList.Add(leftShoulder);
        ikNodeList.Add(leftElbow);
        ikNodeList.Add(leftHand);
        ikNodeList.Add(rightShoulder);
        ikNodeList.Add(rightElbow);
        ikNodeList.Add(rightHand);
        ikNodeList.Add(leftLeg );
        ikNodeList.Add(leftKnee);
        ikNodeList.Add(leftFoot);
        ikNodeList.Add(rightLeg);
        ikNodeList.Add(rightKnee);
        ikNodeList.Add(rightFoot);
        // ikNodeRotation and ikNodeMove get one entry per node, so all three lists share indices 0
        // to 14, from head to rightFoot.
        for (int i = 0; i < ikNodeList.Count; i++)
        {
            ikNodeRotation.Add(ikNodeList[i].localEulerAngles);
            ikNodeMove.Add(ikNodeList[i].localPosition);
        }
        for (int i = 0; i < fingerL.Count; i++)
        {
            euFingerL.Add(fingerL[i].localRotation);
        }
        for (int i = 0; i < fingerR.Count; i++)
        {
            euFingerR.Add(fingerR[i].localRotation);
        }
    }

    /// <summary>
    /// Pre-order walk that appends hip, then every descendant, to list.
    /// </summary>
    void GetIKHip(Transform hip,List<Transform> list)
    {
        list.Add(hip);
        for (int i = 0; i < hip.childCount; i++)
        {
            GetIKHip(hip.GetChild(i), list);
        }
    }
    /// <summary>
    /// 设置相关骨骼的隐藏
    /// </summary>
    public void SetHide()
    {
    }

    /// <summary>
    /// Enabling the HandPoser lets it drive its own skeleton; disabling it schedules a full pose
    /// copy from that skeleton onto rotateObject after time (0.5 by default), so the custom bones
    /// start from the last animated pose.
    /// </summary>
    public void SetSkeletonSynchronization(bool isSkeleton,float time=0.5f)
    {
        Debug.Log("是否同步骨骼 :: "+isSkeleton);
        mSkeleton.enabled = isSkeleton;
        if (!isSkeleton)
        {
            ToolsCommon.DelayedTime(time, () =>
            {
                IKBodeSynchronization();
            });
        }
    }
    /// <summary>
    /// clothe上移动端点
    /// </summary>
    public void InitialValue()
    {
        InitialFinger();                                                                        //  初始化
        mSkeleton.enabled = true;                                                               //  将默认骨骼开启
        //  一旦有误差同步
        Vector3 vector = rotateObject.position - mSkeleton.transform.position;

        // Synchronizes only when the roots differ by more than 0.1 on some axis; an offset of
        // (0.05, 0.2, 0) triggers it through Y, while (0.05, -0.08, 0.1) does not.
        if (vector.x > 0.1f || vector.x < -0.1f || vector.y > 0.1f || vector.y < -0.1f || vector.z > 0.1f || vector.z < -0.1f)
        {
            Debug.Log("同步");
            IKBodeSynchronization();
        }
    }

    public void ResetIk()
    {
        // Defers the full pose copy by 1 through ToolsCommon.DelayedTime.
        ToolsCommon.DelayedTime(1, () =>
        {
            IKBodeSynchronization();
        });
    }
    /// <summary>
    /// 获取手指角度
    /// </summary>
    /// <param name="hand"></param>
    /// <returns></returns>
    float GetFinger(Transform hand, bool isL, bool isY = false)
    {
        // Scales a local Euler angle: Z is divided by 90 and Y by 30, with the sign flipped for
        // the left hand; a right-hand Z of 45 gives 0.5 and a left-hand Z of 45 gives -0.5.
        float value = 0;

        if (isY)
        {
            if (isL)
            {
                value = hand.localEulerAngles.y / -30f;
            }
            else
            {
                value = hand.localEulerAngles.y / 30f;
            }
        }
        else
        {
            if (isL)
            {
                value = hand.localEulerAngles.z / -90;
            }
            else
            {
                value = hand.localEulerAngles.z / 90f;
            }
        }

        return value;
    }
    /// <summary>
    /// 获取手指的slider组件
    /// </summary>
    public void GetSliderValue()
    {
        // Indexes by finger count, which Init caps at five, so it stays within the five-slot
        // arrays; the panel must expose at least as many sliders per hand.
        for (int i = 0; i < fingerL.Count; i++)
        {
            sliderL[i] = ControllerManager.Instance.view.customActionsPanel.SliderL[i];
        }

        for (int i = 0; i < fingerR.Count; i++)
        {

            sliderR[i] = ControllerManager.Instance.view.customActionsPanel.SliderR[i];
        }
    }

    /// <summary>
    /// 初始化手指
    /// </summary>
    void InitialFinger()
    {
    }

    /// <summary>
    /// Reads the IK reference bones, then replaces each field with the transform at the same
    /// relative path under rotateObject.
    /// </summary>
    void Initial()
    {
        head = script.references.head;
        referencesList.Add(script.references.head);
        waist = script.references.spine[0];
        referencesList.Add(script.references.spine[0]);
        // The spine array needs at least two entries; with more than two, the third bone is used.
        if (script.references.spine.Length > 2)
        {
            waists = script.references.spine[2];
            referencesList.Add(script.references.spine[2]);
        }
        else
        {
            waists = script.references.spine[1];
            referencesList.Add(script.references.spine[1]);
        }
        leftShoulder = script.references.leftUpperArm;
        referencesList.Add(script.references.leftUpperArm);
        leftElbow = script.references.leftForearm;
        referencesList.Add(script.references.leftForearm);
        leftHand = script.references.leftHand;
        referencesList.Add(script.references.leftHand);
        rightShoulder = script.references.rightUpperArm;
        referencesList.Add(script.references.rightUpperArm);
        rightElbow = script.references.rightForearm;
        referencesList.Add(script.references.rightForearm);
        rightHand = script.references.rightHand;
        referencesList.Add(script.references.rightHand);
        leftLeg = script.references.leftThigh;
        referencesList.Add(script.references.leftThigh);
        leftKnee = script.references.leftCalf;
        referencesList.Add(script.references.leftCalf);
        leftFoot = script.references.leftFoot;
        referencesList.Add(script.references.leftFoot);
        rightLeg = script.references.rightThigh;
        referencesList.Add(script.references.rightThigh);
        rightKnee = script.references.rightCalf;
        referencesList.Add(script.references.rightCalf);
        rightFoot = script.references.rightFoot;
        referencesList.Add(script.references.rightFoot);

        // GetName runs synchronously, so the nesting only sets the order: each callback resets
        // objName, which GetName accumulates into, finds the bone under rotateObject by its
        // relative path and appends it to boneNode before the next bone starts.
        GetName(head, (h) => {
            objName = null;
            head = rotateObject.Find(h);                                                       //  当前的头
            boneNode.Add(head);
            GetName(waist, (w) => {
                objName = null;
                waist = rotateObject.Find(w);
                boneNode.Add(waist);                                                               //  当前的左
                GetName(waists, (ws) => {
                    objName = null;
                    waists = rotateObject.Find(ws);                                                   //  当前的左
                    boneNode.Add(waists);
                    GetName(leftShoulder, (ls) => {
                        objName = null;
                        leftShoulder = rotateObject.Find(ls);                                           //  当前的左肩
                        boneNode.Add(leftShoulder);
                        GetName(leftElbow, (le) => {
                            objName = null;
                            leftElbow = rotateObject.Find(le);                                          //  当前的左手肘
                            boneNode.Add(leftElbow);
                            GetName(leftHand, (lh) => {
                                objName = null;
                                leftHand = rotateObject.Find(lh);                                          //  当前的左手
                                boneNode.Add(leftHand);
                                GetName(rightShoulder, (rs) => {
                                    objName = null;
                                    rightShoulder = rotateObject.Find(rs);                                              //  当前的右肩
                                    boneNode.Add(rightShoulder);
                                    GetName(rightElbow, (re) => {
                                        objName = null;
                                        rightElbow = rotateObject.Find(re);                                             //  右手肘
                                        boneNode.Add(rightElbow);
                                        GetName(rightHand, (rh) => {
                                            objName = null;
                                            rightHand = rotateObject.Find(rh);                                             //  右手
                                            boneNode.Add(rightHand);
                                            GetName(leftLeg, (ll) => {
                                                objName = null;
                                                leftLeg = rotateObject.Find(ll);                                                   //  当前的左

                                                boneNode.Add(leftLeg);
                                                GetName(leftKnee, (lk) => {
                                                    objName = null;
                                                    leftKnee = rotateObject.Find(lk);                                                 //  左膝盖
                                                    boneNode.Add(leftKnee);
                                                    GetName(leftFoot, (lf) => {
                                                        objName = null;
                                                        leftFoot = rotateObject.Find(lf);                                                 //  左脚
                                                        boneNode.Add(leftFoot);
                                                        GetName(rightLeg, (rl) => {
                                                            objName = null;
                                                            rightLeg = rotateObject.Find(rl);                                                  //  右腿

                                                            boneNode.Add(rightLeg);
                                                            GetName(rightKnee, (rk) => {
                                                                objName = null;
                                                                rightKnee = rotateObject.Find(rk);                                                //  右膝盖
                                                                boneNode.Add(rightKnee);
                                                                GetName(rightFoot, (rf) => {
                                                                    objName = null;
                                                                    rightFoot = rotateObject.Find(rf);                                                //  右脚

                                                                    boneNode.Add(rightFoot);
                                                                });
                                                            });
                                                        });

                                                    });
                                                });
                                            });
                                        });
                                    });
                                });
                            });
                        });
                    });

                });
            });
        });
    }

    /// <summary>
    /// With isMove true, all four limb effectors are pinned at their bones' current pose with full
    /// weight; with false, every effector weight drops to zero, so the solver no longer pulls the
    /// limbs.
    /// </summary>
    public void MoveRotation(bool isMove)
    {
        if (isMove)
        {
            SetSolver(0, 1, 1, 1, 1, 1);
        }
        else
        {
            SetSolver(0, 0, 0, 0, 0, 0);
        }
    }

    /// <summary>
    /// 设置解算器
    /// </summary>
    /// <param name="postion">位置权重</param>
    /// <param name="rotation">旋转权重</param>
    void SetSolver(int iterations=0,float body=1,float postionHand=1,float rotationHand=1, float postionFoot=1, float rotationFoot=1)
    {
        // Each effector target is set to its bone's current position and rotation before its
        // weight is set, so a raised weight starts from the pose the limb already has.
        script.solver.iterations = iterations;
        //左手
        script.solver.leftHandEffector.position = script.references.leftHand.position;
        script.solver.leftHandEffector.positionWeight = postionHand;
        script.solver.leftHandEffector.rotation = script.references.leftHand.rotation;
        script.solver.leftHandEffector.rotationWeight = rotationHand;
        //右手
        script.solver.rightHandEffector.position = script.references.rightHand.position;
        script.solver.rightHandEffector.positionWeight = postionHand;
        script.solver.rightHandEffector.rotation = script.references.rightHand.rotation;
        script.solver.rightHandEffector.rotationWeight = rotationHand;
        //左脚
        script.solver.leftFootEffector.position = script.references.leftFoot.position;
        script.solver.leftFootEffector.positionWeight = postionFoot;
        script.solver.leftFootEffector.rotation = script.references.leftFoot.rotation;
        script.solver.leftFootEffector.rotationWeight = rotationFoot;
        //右脚
        script.solver.rightFootEffector.position = script.references.rightFoot.position;
        script.solver.rightFootEffector.positionWeight = postionFoot;
        script.solver.rightFootEffector.rotation = script.references.rightFoot.rotation;
        script.solver.rightFootEffector.rotationWeight = rotationFoot;
    }

    private void FixedUpdate()
    {
    }
    private void OnDestroy()
    {
    }
    /// <summary>
    /// 在移动端
    /// </summary>
    /// <param name="solver"></param>
    public void AddScenes(IKSolverFullBody solver, int effector, Transform position)
    {
        // Only the effector at index effector is eligible, and only once the solver is initiated:
        // every pass hands that effector over, but only the pass where i equals effector marks it
        // modifiable, so its target moves to position at most once.
        bool initiated = solver.initiated;
        float effW = Vector3.Distance(solver.chain[1].nodes[0].transform.position, solver.chain[1].nodes[1].transform.position) +
            Vector3.Distance(solver.chain[3].nodes[0].transform.position, solver.chain[3].nodes[1].transform.position);
        float snap = Mathf.Clamp(effW * 0.075f, 0.001f, float.PositiveInfinity);

        for (int i = 0; i < solver.effectors.Length; i++)
        {
            AddScene(solver.effectors[effector], initiated && i == effector, position);
        }
    }

    public void AddScene(IKEffector e, bool modifiable, Transform position)
    {
        if (!modifiable)
        {
            return;
        }

        // An end effector counts as active if either weight is above zero, any other only by its
        // position weight; an effector with no bone or zero weight is left unchanged.
        bool endEffector = e.isEndEffector;
        float w = endEffector ? Mathf.Max(e.positionWeight, e.rotationWeight) : e.positionWeight;
        if (e.bone != null && w > 0)
        {
            e.position = position.position;

        }

    }
    /// <summary>
    /// 需要移动的节点
    /// </summary>
    /// <returns></returns>
    string GetName(Transform rotate,Action<string> action)
    {
        // Builds the path of rotate relative to its first ancestor whose name equals
        // rotateObject's, prepending parent names to objName while climbing; for C under B under
        // that ancestor it yields "B/C" and passes it to action. objName must be null before the
        // first call.
        if (rotate.name != rotateObject.name)
        {
            if (objName == null)
            {
                objName = rotate.name;
            }
            if (rotateObject.name != rotate.parent.name)
            {
                objName = rotate.parent.name + "/" + objName;
            }

            GetName(rotate.parent,action);
        }
        else
        {
            if (action != null)
                action(objName);
        }
        return objName;
    }
    /// <summary>
    /// 添加旋转数据
    /// </summary>
    /// <param name="rotation"></param>
    public void AddrotDictionary(Quaternion rotation)
    {
        // Pushes the selected bone and the given rotation as one undo entry, keeping the two lists
        // index-aligned.
        rotTransform.Add(selectObj);
        rotVector3.Add(rotation);
    }
    /// <summary>
    /// 添加位置数据
    /// </summary>
    /// <param name="v3"></param>
    public void AddrotPosition(Vector3 v3)
    {
        // Pushes the current effector and the given position as one undo entry, keeping the two
        // lists index-aligned.
        potTransforms.Add(ikEffector);
        potVector3.Add(v3);
    }
    /// <summary>
    /// 左键回退旋转节点
    /// </summary>
    public void RotLeftControlZ()
    {
        // Pops the newest entry and restores that bone's world rotation; with an empty stack the
        // index is -1 and nothing happens.
        rotValue = rotTransform.Count - 1;
        Debug.Log(rotValue);
        if (rotValue >= 0)
        {
            Debug.Log(rotTransform.Count);
            Debug.Log(rotVector3.Count);
            rotTransform[rotValue].rotation = rotVector3[rotValue];
            rotTransform.RemoveAt(rotValue);
            rotVector3.RemoveAt(rotValue);
        }
    }
    /// <summary>
    /// 左键回退定位点
    /// </summary>
    public void PotLeftControlZ()
    {
        // Pops the newest entry and restores that effector's target position; with an empty stack
        // the index is -1 and nothing happens.
        potValue = potTransforms.Count - 1;
        if (potValue >= 0)
        {
            potTransforms[potValue].position = potVector3[potValue];
            potTransforms.RemoveAt(potValue);
            potVector3.RemoveAt(potValue);
        }
    }

    /// <summary>
    /// 同步位置
    /// </summary>
    public void  IKBOdeSynchronizationPosition()
    {
        try
        {
            // The root is matched in world position, then descendants in local position by child
            // index; if rotateObject has fewer children at some level, the exception is only
            // logged.
            rotateObject.position = mSkeleton.transform.position;
            IKBodeSynchronizationPosition(rotateObject, mSkeleton.transform);
        }
        catch(Exception e)
        {
            Debug.Log("同步位置信息报错：" + e);
        }
    }


    public void IKBodeSynchronization()
    {
        try
        {
            // The root gets world position and rotation, then every HandPoser descendant is copied
            // in world space onto the child with the same index under rotateObject.
            rotateObject.position = mSkeleton.transform.position;
            rotateObject.rotation = mSkeleton.transform.rotation;
            Debug.Log("同步  动画骨骼");
            IKBodeSynchronization(rotateObject, mSkeleton.transform);
        }
        catch (Exception e)
        {
            Debug.Log("同步骨骼报错！" + e);
        }
    }

    public void BodeSynchronization()
    {
        
            // Reverse direction: only the HandPoser's root is moved onto rotateObject; its bones
            // keep their own pose.
            mSkeleton.transform.position = rotateObject.position;
            mSkeleton.transform.rotation = rotateObject.rotation;
        Debug.Log("同步 自定义骨");
    }

    public void HeadSynchronization()
    {
        // Copies local rotations from the descendants of the IK reference head onto the
        // descendants of the remapped head; the head bones themselves are not rotated.
        HeadBodeSynchronization(head, script.references.head);
    }
    /// <summary>
    /// 特征同步 同步骨骼
    /// </summary>
    /// <param name="location"></param>
    /// <param name="target"></param>
    void IKBodeSynchronization(Transform location, Transform target)
    {
        // Children are paired by index, so location needs at least as many children as target at
        // each level; a parent is set before its children, so later child copies are not shifted
        // by the parent's move.
        for (int i = 0; i < target.childCount; i++)
        {
            location.GetChild(i).position = target.GetChild(i).position;
            location.GetChild(i).rotation = target.GetChild(i).rotation;
            if (target.GetChild(i).childCount > 0)
            {
                IKBodeSynchronization(location.GetChild(i), target.GetChild(i));
            }
        }
    }

    /// <summary>
    /// 同步位置
    /// </summary>
    /// <param name="location"></param>
    /// <param name="target"></param>
    void IKBodeSynchronizationPosition(Transform location, Transform target)
    {
        // Copies local positions only; rotations are left as they are.
        for (int i = 0; i < target.childCount; i++)
        {
            location.GetChild(i).localPosition =target.GetChild(i).localPosition;
            if (target.GetChild(i).childCount > 0)
            {
                IKBodeSynchronizationPosition(location.GetChild(i), target.GetChild(i));
            }
        }
    }

    void HeadBodeSynchronization(Transform location, Transform target)
    {
        for (int i = 0; i < target.childCount; i++)
        {
            // Copies local rotations only; positions are left as they are.
            location.GetChild(i).localRotation = target.GetChild(i).localRotation;

            if (target.GetChild(i).childCount > 0)
            {
                HeadBodeSynchronization(location.GetChild(i), target.GetChild(i));
            }
        }
    }
    /// <summary>
    /// 数据初始化
    /// </summary>
    public void ResetList()
    {
        // Empties both undo stacks, so earlier edits can no longer be reverted.
        potTransforms.Clear();
        potVector3.Clear();
        rotTransform.Clear();
        rotVector3.Clear();
    }
    public void DelayedTime(float time)
    {
        // Invoke looks the method up by name and calls the parameterless Delayed after time
        // seconds, which runs the full pose copy.
        Invoke("Delayed", time);
    }
    void Delayed()
    {
        IKBodeSynchronization();
    }
    /// <summary>
    /// When started as a coroutine, waits time seconds and then runs action.
    /// </summary>
    IEnumerator Delayed(float time,Action action)
    {
        yield return new WaitForSeconds(time);
        action();
    }
}
