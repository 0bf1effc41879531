/*
 * On Awake, finds the avatar image, VIP-days text and name text for other code to fill, then hooks
 * every toolbar button. The file, open and export buttons call ControllerManager.Instance.tool.
 * The copy, paste, lock, unlock and binding buttons call ActionPanelFuction.Instance.
 */
using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    /// <summary>
    /// The top toolbar: the user's avatar, name and VIP days, the file, open and export buttons, and the item
    /// buttons (copy, paste, lock, unlock, group or ungroup).
    /// </summary>
    public class ToolBarPanel : MonoBehaviour
    {
        public Image img_Icon;
        public Text VipDayText;
        public Text txt_Name;

        void Awake()
        {
            img_Icon = transform.Find("img_Icon").GetComponent<Image>();
            VipDayText = transform.Find("VipDayText").GetComponent<Text>();
            txt_Name = transform.Find("txt_Name").GetComponent<Text>();
            // The file button passes itself and the project-name image and tips objects, all found
            // once here, on every click.
            GameObject btnFile = transform.Find("btn_File").gameObject;
            GameObject imgProjectName = transform.Find("m_Img_ProjectName").gameObject;
            GameObject projectNameTips = transform.Find("m_ProjectNameTips").gameObject;
            // Both singletons are looked up inside the lambdas when a button is clicked, so
            // neither has to exist yet during Awake.
            btnFile.GetComponent<Button>().onClick.AddListener(() => ControllerManager.Instance.tool.OnFileClick(btnFile, imgProjectName, projectNameTips));
            transform.Find("btn_Open").GetComponent<Button>().onClick.AddListener(() => ControllerManager.Instance.tool.OpenProject());
            transform.Find("btn_Export").GetComponent<Button>().onClick.AddListener(() => ControllerManager.Instance.tool.ExporyOpenProject());
            transform.Find("btn_Copy").GetComponent<Button>().onClick.AddListener(() => ActionPanelFuction.Instance.ToolbarCopySelectItem());
            transform.Find("btn_Paste").GetComponent<Button>().onClick.AddListener(() => ActionPanelFuction.Instance.ToolbarPasteSelectItem());
            transform.Find("btn_Lock").GetComponent<Button>().onClick.AddListener(() => ActionPanelFuction.Instance.ToolbarLockSelectItem());
            transform.Find("btn_UnLock").GetComponent<Button>().onClick.AddListener(() => ActionPanelFuction.Instance.ToolbarUnLockSelectItem());
            // Binding and unbinding share this one button and this one call.
            transform.Find("btn_Binding").GetComponent<Button>().onClick.AddListener(() => ActionPanelFuction.Instance.Btn_BindingAndUnBindingBool());
        }
    }
}
