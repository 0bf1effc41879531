/*
 * Handles the copy, paste, lock, unlock, bind (group) and unbind commands for scene items, from
 * both the action panel's buttons and the public toolbar methods. A multi-selection is read from
 * GameManager.Instance.CtrlSelectItems. A single item comes from PersonCharacterPanel's
 * right-clicked item or from GameManager's Toorbarselect. Copy only stores references in
 * m_CopyGameList or m_CopyGameObj, and paste later instantiates from them under the "ObjectPool"
 * transform, so the sources must still exist at paste time. Binding reparents the selection under
 * a shared parent and unbinding moves it back to the pool; HasUngroupedSelectItem decides which
 * one the toggle runs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Manager;
using Action_Define;
using Action_Manger;
using LitJson;
using UnityEngine.EventSystems;

public class ActionPanelFuction : MonoSingleton<ActionPanelFuction>
{
    private Button m_CopyBtn;
    private Button m_PasteBtn;
    private Button m_LockBtn;
    private Button m_UnLockBtn;
    private Button m_BindingBtn;
    private Button m_UnBindingBtn;

    [HideInInspector]
    public List<GameObject> m_CopyGameList = new List<GameObject>();
    [HideInInspector]
    public GameObject m_CopyGameObj;

    /// <summary>
    /// The scene object "ObjectPool"; an item directly under it is treated as ungrouped, and an
    /// item with any other parent as part of a group.
    /// </summary>
    private Transform m_PartentPool;

    /// <summary>
    /// Scratch value for BindingSelectItem: the parent of the last selected item that sits outside
    /// the pool; reset to null when binding ends.
    /// </summary>
    private GameObject SelectItemPartent;
    /// <summary>
    /// The group object most recently created by BindingSelectItem.
    /// </summary>
    private GameObject BindSelectItemsPartent;

    /// <summary>
    /// Running sums of the selected positions, divided by the selection count to place a new group
    /// at its centre.
    /// </summary>
    private float v_x;
    private float v_y;
    private float v_z;

    private Material rectMat;
    private bool drawRectangle;
    private Vector3 start = Vector3.zero;

    // Use this for initialization
    void Start()
    {
        // These child paths must exist under this panel, because Find returns null and the
        // GetComponent call would then throw.
        m_CopyBtn = transform.Find("ActionType/Copy").GetComponent<Button>();
        m_PasteBtn = transform.Find("ActionType/Paste").GetComponent<Button>();
        m_LockBtn = transform.Find("ActionType/Lock").GetComponent<Button>();
        m_UnLockBtn = transform.Find("ActionType/UnLock").GetComponent<Button>();
        m_BindingBtn = transform.Find("ActionType/Binding").GetComponent<Button>();
        m_UnBindingBtn = transform.Find("ActionType/UnBinding").GetComponent<Button>();
        // GameObject.Find only returns active objects, so ObjectPool must be active when Start
        // runs.
        m_PartentPool = GameObject.Find("ObjectPool").transform;

        m_CopyBtn.onClick.AddListener(CopySelectItem);
        m_PasteBtn.onClick.AddListener(PasteSelectItem);
        m_LockBtn.onClick.AddListener(LockSelectItem);
        m_UnLockBtn.onClick.AddListener(UnLockSelectItem);
        m_BindingBtn.onClick.AddListener(BindingSelectItem);
        m_UnBindingBtn.onClick.AddListener(UnBindingSelectItem);

        // The listeners are added before hiding, so the buttons stay wired when the panel is shown
        // again.
        gameObject.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
    }


    /// <summary>
    /// Every command calls this first, so the panel closes as soon as any action runs.
    /// </summary>
    void ActionPanelHide()
    {
        if (this.gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// 复制选择的物体
    /// </summary>
    void CopySelectItem()
    {

        ActionPanelHide();

        // Only two or more Ctrl-selected items count as a multi-selection; with one or none, the
        // right-clicked item is copied instead.
        if (GameManager.Instance.CtrlSelectItems.Count > 1)
        {
            m_CopyGameList.Clear();
            for (int i = 0; i < GameManager.Instance.CtrlSelectItems.Count; i++)
            {
                Debug.Log(m_PartentPool.gameObject.name);

                // A grouped item is replaced by its parent, so the group is copied once as a
                // whole; for example, two children of one BindPartent add that parent once, and
                // the second child reaches continue. Each selected item must have a parent for
                // this check.
                if (GameManager.Instance.CtrlSelectItems[i].transform.parent.gameObject != m_PartentPool.gameObject)
                {
                    if (!m_CopyGameList.Contains(GameManager.Instance.CtrlSelectItems[i].transform.parent.gameObject))
                    {
                        m_CopyGameList.Add(GameManager.Instance.CtrlSelectItems[i].transform.parent.gameObject);
                    }
                    else
                    {
                        continue;
                    }

                }
                else if (!m_CopyGameList.Contains(GameManager.Instance.CtrlSelectItems[i]))
                {
                    m_CopyGameList.Add(GameManager.Instance.CtrlSelectItems[i]);
                }
            }
        }
        else
        {
            // With no right-clicked item the call returns early, and the earlier copy state stays
            // as it was.
            if (!PersonCharacterPanel.Instance.RightClickSelectItem)
            {
                return;
            }
            // Clearing the list makes the next paste take the single-object branch.
            m_CopyGameList.Clear();
            m_CopyGameObj = PersonCharacterPanel.Instance.RightClickSelectItem;
            m_CopyGameObj.name = PersonCharacterPanel.Instance.RightClickSelectItem.name;
        }
    }



    /// <summary>
    /// 复制选择的物体
    /// </summary>
    public void ToolbarCopySelectItem()
    {

        ActionPanelHide();

        // Mirrors CopySelectItem step for step; only the single-item fallback differs, reading
        // GameManager.Instance.Toorbarselect instead of the right-clicked item.
        if (GameManager.Instance.CtrlSelectItems.Count > 1)
        {
            m_CopyGameList.Clear();
            for (int i = 0; i < GameManager.Instance.CtrlSelectItems.Count; i++)
            {
                Debug.Log(m_PartentPool.gameObject.name);

                if (GameManager.Instance.CtrlSelectItems[i].transform.parent.gameObject != m_PartentPool.gameObject)
                {
                    if (!m_CopyGameList.Contains(GameManager.Instance.CtrlSelectItems[i].transform.parent.gameObject))
                    {
                        m_CopyGameList.Add(GameManager.Instance.CtrlSelectItems[i].transform.parent.gameObject);
                    }
                    else
                    {
                        continue;
                    }

                }
                else if (!m_CopyGameList.Contains(GameManager.Instance.CtrlSelectItems[i]))
                {
                    m_CopyGameList.Add(GameManager.Instance.CtrlSelectItems[i]);
                }
            }
        }
        else
        {
            if (!GameManager.Instance.Toorbarselect)
            {
                return;
            }
            m_CopyGameList.Clear();
            m_CopyGameObj = GameManager.Instance.Toorbarselect;
            m_CopyGameObj.name = GameManager.Instance.Toorbarselect.name;
        }
    }

    /// <summary>
    /// 粘贴
    /// </summary>
    void PasteSelectItem()
    {
        Debug.Log("nihao");
        ActionPanelHide();

        // A list left by a multi-select copy wins; m_CopyGameObj is used only when the list is
        // empty.
        if (m_CopyGameList.Count != 0)
        {
            for (int i = 0; i < m_CopyGameList.Count; i++)
            {
                // A "Charactor" entry is skipped; the entries before and after it are pasted.
                if (m_CopyGameList[i].tag == "Charactor")
                {
                    continue;
                }
                // Instantiate clones the whole hierarchy, so a copied group is pasted together
                // with all its children.
                GameObject temp_item = Instantiate(m_CopyGameList[i]);

                // When an item is currently selected, each clone is moved to the stored mouse
                // world position, so all clones from one paste land on the same point; otherwise
                // they keep the source position.
                if (GameManager.Instance.m_NowSelectItem)
                {
                    Debug.Log("nowSelectItem:" + GameManager.Instance.m_NowSelectItem.name);
                    temp_item.transform.position = new Vector3(PersonCharacterPanel.Instance.m_MouseSpacePos.x, PersonCharacterPanel.Instance.m_MouseSpacePos.y, PersonCharacterPanel.Instance.m_MouseSpacePos.z);
                }

                // A cloned group parent named "BindPartent" gets its box collider disabled,
                // matching the disabled collider BindingSelectItem gives new groups.
                if (temp_item.GetComponent<BoxCollider>() && m_CopyGameList[i].name == "BindPartent")
                {
                    temp_item.GetComponent<BoxCollider>().enabled = false;
                }
                // SetParent keeps the world position by default, so moving the clone under the
                // pool does not shift it.
                temp_item.transform.SetParent(m_PartentPool);
                temp_item.transform.eulerAngles = m_CopyGameList[i].transform.eulerAngles;
                // Instantiate appends "(Clone)" to the name, so the source name is restored here.
                temp_item.name = m_CopyGameList[i].name;
            }
        }
        else   ////复制某个物体
        {
            if (!m_CopyGameObj)
            {
                return;
            }
            // A single object tagged "Charactor" is never pasted.
            if (m_CopyGameObj.tag == "Charactor")
            {
                return;
            }
            GameObject temp_item = Instantiate(m_CopyGameObj);

            if (GameManager.Instance.m_NowSelectItem)
            {
                temp_item.transform.position = new Vector3(PersonCharacterPanel.Instance.m_MouseSpacePos.x, PersonCharacterPanel.Instance.m_MouseSpacePos.y, PersonCharacterPanel.Instance.m_MouseSpacePos.z);
            }

            temp_item.transform.SetParent(m_PartentPool);
            temp_item.transform.eulerAngles = m_CopyGameObj.transform.eulerAngles;
            temp_item.name = m_CopyGameObj.name;
        }
    }

    /// <summary>
    /// Toolbar entry that shares the panel's paste logic.
    /// </summary>
    public void ToolbarPasteSelectItem()
    {
        PasteSelectItem();
    }

    /// <summary>
    /// 锁定物体
    /// </summary>
    void LockSelectItem()
    {
        ActionPanelHide();
        // Unlike copy and bind, any non-empty Ctrl selection counts here, so even one
        // Ctrl-selected item wins over the right-clicked item.
        if (GameManager.Instance.CtrlSelectItems.Count != 0) ///多选
        {
            for (int i = 0; i < GameManager.Instance.CtrlSelectItems.Count; i++)
            {
                if (GameManager.Instance.CtrlSelectItems[i].GetComponent<BaseItem>())
                {
                    GameManager.Instance.CtrlSelectItems[i].GetComponent<BaseItem>().CanDrag = false;
                    GameManager.Instance.CtrlSelectItems[i].GetComponent<BaseItem>().IsLock = true;
                    // Locking also sets ItemFlag.isSelect; every BaseItem object must carry an
                    // ItemFlag, or GetComponent returns null and this line throws. Unlocking
                    // leaves isSelect as it is.
                    GameManager.Instance.CtrlSelectItems[i].GetComponent<BaseItem>().GetComponent<ItemFlag>().isSelect = true;
                }
            }
        }
        else     ///单选
        {
            // Unity's bool conversion treats a destroyed object as false, so a stale right-click
            // reference is skipped.
            if (PersonCharacterPanel.Instance.RightClickSelectItem
                && PersonCharacterPanel.Instance.RightClickSelectItem.GetComponent<BaseItem>())
            {
                PersonCharacterPanel.Instance.RightClickSelectItem.GetComponent<BaseItem>().CanDrag = false;
                PersonCharacterPanel.Instance.RightClickSelectItem.GetComponent<BaseItem>().IsLock = true;
                PersonCharacterPanel.Instance.RightClickSelectItem.GetComponent<BaseItem>().GetComponent<ItemFlag>().isSelect = true;
            }

        }
    }

    /// <summary>
    /// Toolbar entry that shares the panel's lock logic.
    /// </summary>
    public void ToolbarLockSelectItem()
    {
        LockSelectItem();
    }

    /// <summary>
    /// 解锁物体
    /// </summary>
    void UnLockSelectItem()
    {
        ActionPanelHide();
        if (GameManager.Instance.CtrlSelectItems.Count != 0) ///多选
        {
            for (int i = 0; i < GameManager.Instance.CtrlSelectItems.Count; i++)
            {
                if (GameManager.Instance.CtrlSelectItems[i].GetComponent<BaseItem>())
                {
                    GameManager.Instance.CtrlSelectItems[i].GetComponent<BaseItem>().IsLock = false;
                    GameManager.Instance.CtrlSelectItems[i].GetComponent<BaseItem>().CanDrag = true;
                }
            }
        }
        else     ///单选
        {
            if (PersonCharacterPanel.Instance.RightClickSelectItem
                && PersonCharacterPanel.Instance.RightClickSelectItem.GetComponent<BaseItem>())
            {
                PersonCharacterPanel.Instance.RightClickSelectItem.GetComponent<BaseItem>().IsLock = false;
                PersonCharacterPanel.Instance.RightClickSelectItem.GetComponent<BaseItem>().CanDrag = true;
            }
        }
    }

    /// <summary>
    /// Toolbar entry that shares the panel's unlock logic.
    /// </summary>
    public void ToolbarUnLockSelectItem()
    {
        UnLockSelectItem();
    }

    /// <summary>
    /// 绑定物体
    /// </summary>
    void BindingSelectItem()
    {
        ActionPanelHide();
        // Binding needs at least two Ctrl-selected items; otherwise nothing changes.
        if (GameManager.Instance.CtrlSelectItems.Count > 1)
        {
            SelectItemPartent = null;
            // Looks for an existing group among the selection; if the selected items sit in
            // several groups, the last one found wins and the others are merged into it.
            for (int i = 0; i < GameManager.Instance.CtrlSelectItems.Count; i++)
            {
                if (GameManager.Instance.CtrlSelectItems[i].GetComponent<BaseItem>())
                {
                    if (GameManager.Instance.CtrlSelectItems[i].transform.parent.gameObject != m_PartentPool.gameObject)
                    {
                        SelectItemPartent = GameManager.Instance.CtrlSelectItems[i].transform.parent.gameObject;
                    }
                }
            }


            // A new group is built when no selected item is grouped, or when the parent found is
            // named "AmomentGamePartent", which is not treated as a group.
            if (!SelectItemPartent || SelectItemPartent.name == "AmomentGamePartent")
            {
                BindSelectItemsPartent = null;
                // The new group is an empty object named "BindPartent" carrying BaseItem,
                // MouseDragItem and a disabled BoxCollider.
                BindSelectItemsPartent = new GameObject("BindPartent");
                BindSelectItemsPartent.AddComponent<BaseItem>();
                BindSelectItemsPartent.AddComponent<MouseDragItem>();
                BindSelectItemsPartent.AddComponent<BoxCollider>();
                BindSelectItemsPartent.GetComponent<BoxCollider>().enabled = false;
                v_x = 0;
                v_y = 0;
                v_z = 0;

                // The sum covers every selected item, including those without BaseItem; for
                // example, (0,0,0), (2,0,0) and (4,3,0) sum to (6,3,0), and dividing by 3 gives a
                // centre of (2,1,0).
                for (int i = 0; i < GameManager.Instance.CtrlSelectItems.Count; i++)
                {
                    v_x += GameManager.Instance.CtrlSelectItems[i].transform.position.x;
                    v_y += GameManager.Instance.CtrlSelectItems[i].transform.position.y;
                    v_z += GameManager.Instance.CtrlSelectItems[i].transform.position.z;
                }

                if (BindSelectItemsPartent)
                {
                    BindSelectItemsPartent.transform.position = new Vector3((v_x / GameManager.Instance.CtrlSelectItems.Count),
                                                                            (v_y / GameManager.Instance.CtrlSelectItems.Count),
                                                                            (v_z / GameManager.Instance.CtrlSelectItems.Count));
                }
                // The position is set before parenting, and the world position is kept, so the
                // group stays at the centroid.
                BindSelectItemsPartent.transform.SetParent(m_PartentPool);
            }

            // Each selected BaseItem moves into the existing group or into the new one; world
            // positions are kept, so nothing moves on screen.
            for (int i = 0; i < GameManager.Instance.CtrlSelectItems.Count; i++)
            {
                if (GameManager.Instance.CtrlSelectItems[i].GetComponent<BaseItem>())
                {
                    if (SelectItemPartent && SelectItemPartent.name != "AmomentGamePartent")
                    {
                        GameManager.Instance.CtrlSelectItems[i].transform.SetParent(SelectItemPartent.transform);
                    }
                    else
                    {
                        GameManager.Instance.CtrlSelectItems[i].transform.SetParent(BindSelectItemsPartent.transform);
                    }
                }
            }
            // Clearing the scratch parent makes the next bind search from scratch.
            SelectItemPartent = null;
        }
    }

    public void ToorbarBindingSelectItem()
    {
        BindingSelectItem();
    }

    /// <summary>
    /// 解绑物体
    /// </summary>
    void UnBindingSelectItem()
    {
        ActionPanelHide();

        // Unbinding also needs at least two selected items; grouped ones go back directly under
        // the pool.
        if (GameManager.Instance.CtrlSelectItems.Count > 1)
        {
            for (int i = 0; i < GameManager.Instance.CtrlSelectItems.Count; i++)
            {
                if (GameManager.Instance.CtrlSelectItems[i].GetComponent<BaseItem>())
                {
                    if (GameManager.Instance.CtrlSelectItems[i].transform.parent.gameObject != m_PartentPool.gameObject)
                    {
                        GameManager.Instance.CtrlSelectItems[i].transform.SetParent(m_PartentPool);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 开启绑定和解绑按钮
    /// </summary>
    public void Btn_BindingAndUnBindingBool()
    {
        // Binds when at least one selected item is still ungrouped; otherwise unbinds.
        if (HasUngroupedSelectItem())
        {
            BindingSelectItem();
        }
        else if (!HasUngroupedSelectItem())
        {
            UnBindingSelectItem();
        }
    }

    /// <summary>
    /// 绑定按钮和解除绑定按钮切换方法
    /// </summary>
    /// <returns></returns>
    public bool HasUngroupedSelectItem()
    {
        // Returns true at the first selected BaseItem found directly under the pool; an empty
        // selection returns false, so the toggle unbinds, which does nothing with fewer than two
        // items.
        for (int i = 0; i < GameManager.Instance.CtrlSelectItems.Count; i++)
        {
            if (GameManager.Instance.CtrlSelectItems[i].GetComponent<BaseItem>()
                && GameManager.Instance.CtrlSelectItems[i].transform.parent.gameObject == m_PartentPool.gameObject)
            {
                return true;
            }
        }
        return false;
    }
}
