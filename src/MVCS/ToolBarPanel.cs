using UnityEngine;
using UnityEngine.UI;

namespace MVCS
{
    /// <summary>
    /// The top toolbar: the user's avatar, name and VIP days, and the file, open and export buttons.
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
            GameObject btnFile = transform.Find("btn_File").gameObject;
            GameObject imgProjectName = transform.Find("m_Img_ProjectName").gameObject;
            GameObject projectNameTips = transform.Find("m_ProjectNameTips").gameObject;
            btnFile.GetComponent<Button>().onClick.AddListener(() => ControllerManager.Instance.tool.OnFileClick(btnFile, imgProjectName, projectNameTips));
            transform.Find("btn_Open").GetComponent<Button>().onClick.AddListener(() => ControllerManager.Instance.tool.OpenProject());
            transform.Find("btn_Export").GetComponent<Button>().onClick.AddListener(() => ControllerManager.Instance.tool.ExporyOpenProject());
        }
    }
}
