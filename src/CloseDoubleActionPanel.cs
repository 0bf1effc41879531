/*
 * Closes the double-click character panel from its confirm, close and cancel buttons or from the
 * Escape key. Before hiding, the selected clothes are put back on the "Default" layer and made
 * GameManager's selection. It relies on a CharacterSettingPanel on the same GameObject.
 */
using UnityEngine;
using UnityEngine.UI;
using Manager;
using Action_Define;
using Action_Manger;

using UniRx;
using System.Linq;

public class CloseDoubleActionPanel : MonoBehaviour
{
    private Button m_ConfirmBtn;
    private Button Btn_Close;
    private Button m_CancelBtn;

    private UIRootManager mUIRootManager;

    // Use this for initialization
    void Start()
    {
        mUIRootManager = GameObject.Find("UIRoot").GetComponent<UIRootManager>();
        m_ConfirmBtn = transform.Find("Btns/Confirm").GetComponent<Button>();
        m_ConfirmBtn.onClick.AddListener(
        DoubleActionPanelHide
        );


        Btn_Close = transform.Find("Btn_Close").GetComponent<Button>();
        Btn_Close.onClick.AddListener(
            DoubleActionPanelHide
        );

        m_CancelBtn = transform.Find("Btns/Cancel").GetComponent<Button>();
        m_CancelBtn.onClick.AddListener(DoubleActionPanelHide);

        // The Escape listener checks every frame, and AddTo(this) ends the subscription when this
        // object is destroyed.
        Observable.EveryUpdate().Where(_ => Input.GetKeyDown(KeyCode.Escape)).Subscribe(_ =>
        {
            DoubleActionPanelHide();
        }).AddTo(this);
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void DoubleActionPanelHide()
    {
        // Does nothing while the double-click panel is already hidden, so repeated Escape presses
        // are harmless.
        if (PreView.Instance.m_doubleClickPanel.activeSelf)
        {
            //人物选中的上衣
            if (GetComponent<CharacterSettingPanel>().mBaseClothes)
            {
                var mBaseClothestran = GetComponent<CharacterSettingPanel>().mBaseClothes.transform;
                ChangeLayer(mBaseClothestran, "Default");
                GameManager.Instance.SetSelectItem(mBaseClothestran.gameObject);
            }

            GameManager.Instance.isShowIcon = true;
            PreView.Instance.m_doubleClickPanel.SetActive(false);
            GetComponent<CharacterSettingPanel>().restoreSize();
        }
    }

    /// <summary>
    /// 设置物体及其子物体的层级
    /// </summary>
    /// <param name="trans"></param>
    /// <param name="targetLayer"></param>
    private void ChangeLayer(Transform trans, string targetLayer)
    {
        // NameToLayer returns -1 for an unknown layer name, and then nothing is changed.
        if (UnityEngine.LayerMask.NameToLayer(targetLayer) == -1)
        {
            UnityEngine.Debug.Log("Layer中不存在，请手动添加LayerName");   // 判断是否有对应的层名
            return;
        }

        trans.gameObject.layer = UnityEngine.LayerMask.NameToLayer(targetLayer);    // 将游戏物体的层级设为目标层
        // Recursion reaches every descendant, not just direct children.
        foreach (Transform child in trans)  // 遍历子物体
        {
            ChangeLayer(child, targetLayer);    // 递归调用自身，将子物体依次设为目标层
        }
    }

}
