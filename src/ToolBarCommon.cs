/*
 * Holds toolbar actions that switch the application's panels through the shared ViewManager and
 * show the details of the user held in Constant.USER_BEAN. The file and project actions hide or
 * show panels by type and may save or reload storyboard data first. ShowUserInfoPanel requests the
 * user afresh and, on success, redraws the toolbar from the stored bean. SoftwareUpdate only
 * carries a version string.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using uTools;
using MVCS;

public class SoftwareUpdate
{
    public string version;
    public SoftwareUpdate()
    {

    }
}

public class ToolBarCommon
{
    private List<GameObject> mClosePanelGoList = new List<GameObject>();
    public ViewManager view;
    private System.Action hideCloseButtonCallback;

    public ToolBarCommon()
    {
        // The view is taken once here, so ControllerManager.Instance must already be set when this
        // is constructed.
        view = ControllerManager.Instance.view;
    }

    public void OnFileClick(GameObject btn_File, GameObject m_Img_ProjectName, GameObject m_ProjectNameTips)
    {
        PublicAttribute.mOperatingType = EnumController.OperatingType.Item;
        // Moves the button to the start of its parent's child order, so UI draws it before its
        // siblings.
        btn_File.transform.SetAsFirstSibling();
        FileOpenProject();
        m_Img_ProjectName.SetActive(false);
        m_ProjectNameTips.SetActive(false);
        view.projectPanel.SetDendrogram(true);
        view.readyPanel.mProject2DPanelGo.SetActive(false);
        view.readyPanel.ThreeSceneFirstView();
    }
    public void FileOpenProject()
    {

        view.HideUIPanel(EnumController.UIPanelType.UserInfoPanel);
        // The storyboard work runs only when the right or storyboard panel is showing. An open
        // storyboard is saved; otherwise data is loaded when the grid or the shoot list has no
        // children.
        if (view.mPanelDict[EnumController.UIPanelType.RightPanel].gameObject.activeSelf
            || view.mPanelDict[EnumController.UIPanelType.StoryboardPanel].gameObject.activeSelf)
        {
            ControllerManager.Instance.ready.BtnNew(view.readyPanel.NewProjectPanel.gameObject, view.readyPanel.panelList);

            if (view.storyBoardPanel.gameObject.activeSelf)
            {
                view.controller.storyBoardCommon.SaveStoryBoardData();
            }
            else if (view.storyGridPanel.childCount == 0 || view.mStoryShootContent.childCount == 0)
            {
                Debug.LogError("loaddata");
                view.controller.storyBoardCommon.LoadData();
            }
        }
        

        view.ShowUIPanel(EnumController.UIPanelType.ReadyPanel);
        view.controller.allItemControl.EnabledOutline(false);
    }
    
    public void ExporyOpenProject()
    {
        view.HideUIPanel(EnumController.UIPanelType.LeftPanel);
        view.HideUIPanel(EnumController.UIPanelType.ProjectPanel);
        view.HideUIPanel(EnumController.UIPanelType.UserInfoPanel);
        view.ShowUIPanel(EnumController.UIPanelType.ReadyPanel);
        view.HideUIPanel(EnumController.UIPanelType.RightPanel);
        view.storyBoardPanel.gameObject.Hide();
        // The export handler is invoked on the ReadyPanel's PanelInterfave component right after
        // that panel is shown.
        view.mPanelDict[EnumController.UIPanelType.ReadyPanel].GetComponent<PanelInterfave>().BtnExport();
    }

    public void OpenProject()
    {
        view.HideUIPanel(EnumController.UIPanelType.RightPanel);
        view.HideUIPanel(EnumController.UIPanelType.LeftPanel);
        view.HideUIPanel(EnumController.UIPanelType.ProjectPanel);
        view.HideUIPanel(EnumController.UIPanelType.UserInfoPanel);
        view.ShowUIPanel(EnumController.UIPanelType.ReadyPanel);
        view.storyBoardPanel.gameObject.Hide();
    }

    public void NavigationBar(GameObject go, Button btn)
    {
        btn.transform.SetAsFirstSibling();
        ShowCloseButton(go);
    }

    public void ShowCloseButton(GameObject closeGo, System.Action callback = null)
    {
        PublicAttribute.isFocusDepth = false;
        Debug.Log(closeGo.name);
        closeGo.SetActive(true);
        // A panel is recorded once however often it is shown, and a null callback leaves any
        // earlier callback in place.
        if (!mClosePanelGoList.Contains(closeGo))
            mClosePanelGoList.Add(closeGo);
        if (callback != null)
            hideCloseButtonCallback = callback;
    }

    /// <summary>
    /// 显示用户信息
    /// </summary>
    public void ShowUserInfo()
    {
        if (Constant.USER_BEAN == null)
        {
            Debug.Log("用户信息为空");
            return;
        }
        // The avatar is fetched only when an image path is set; the name and balance are written
        // either way.
        if (!string.IsNullOrEmpty(Constant.USER_BEAN.userData.Img))
            AsyncImageLoader.shareInstance().LoadImageCached(Constant.USER_BEAN.userData.Img, ControllerManager.Instance.view.toolBarPanel.img_Icon.gameObject, null);

        Debug.Log(Constant.USER_BEAN.userData.NickName);
        ControllerManager.Instance.view.toolBarPanel.txt_Name.text = Constant.USER_BEAN.userData.NickName;
        ControllerManager.Instance.view.personal.SetImageAIBalance(Constant.USER_BEAN.userData);
    }

    /// <summary>
    /// 显示用户信息
    /// </summary>
    public void ShowUserInfo(UserBean.UserData userData)
    {
        // The early return tests only the stored bean, so userData itself must not be null; this
        // overload leaves the balance untouched.
        if (Constant.USER_BEAN == null)
        {
            Debug.Log("用户信息为空");
            return;
        }
        if (!string.IsNullOrEmpty(userData.Img))
            ControllerManager.Instance.imageLoader.LoadFrom(userData.Img, ControllerManager.Instance.view.toolBarPanel.img_Icon);
        Debug.Log("用户名：" + userData.NickName);
        ControllerManager.Instance.view.toolBarPanel.txt_Name.text = userData.NickName;
    }

    /// <summary>
    /// 显示支付面板
    /// </summary>
    public void ShowUserInfoPanel()
    {
        ControllerManager.Instance.view.popupWindow.TransCtrl.gameObject.SetActive(false);
        Debug.Log("显示支付面板");
        PublicAttribute.isFocusDepth = false;
        // The request does not block. The panel below is shown without waiting, and the stored
        // bean and the toolbar change only when the reply's Status is 1.
        ControllerManager.Instance.stores.GetUserInfo((string response) =>
        {
            Debug.Log("GetUserInfo：：" + response);
            UserBean userBean = new UserBean(response);
            if (userBean.Status == 1)
            {
                Constant.USER_BEAN = userBean;
                UpdateUserData();
            }
        });

        ControllerManager.Instance.view.ShowUIPanel(EnumController.UIPanelType.UserInfoPanel);
    }

    public void UpdateUserData()
    {
        // Redraws from Constant.USER_BEAN, so it must be called after the bean is replaced.
        ShowUserInfo();
    }

    public void CamreaSpeed()
    {

    }
}
