/*
 * Switches the person adjustment area between its action-details panel and its clothes-style
 * panel, using the two buttons found in Start. The chosen mode is stored in the static
 * m_PersonAdujstPanel, shared by all instances.
 */
using UnityEngine;
using UnityEngine.UI;
using GameSetings;

public class ActionPanelSelect : MonoSingleton<ActionPanelSelect>
{
    private Button m_PersonActionDetail;
    private Button m_PersonClothesStyle;


    public GameObject[] m_PersonAdjustPanels;
    public static PersonAdjPanel m_PersonAdujstPanel;

    public RectTransform m_ChoosePanel;

    // Use this for initialization
    void Start()
    {
        m_PersonActionDetail = transform.Find("PersonActionDetails").GetComponent<Button>();
        m_PersonClothesStyle = transform.Find("PersonClothesStyle").GetComponent<Button>();

        m_PersonActionDetail.onClick.AddListener(() =>
        {
            PersonAdjustPanel("ActionTips");
        }
        );
        m_PersonClothesStyle.onClick.AddListener(() =>
        {
            PersonAdjustPanel("ClothTips");
        });
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// Hides every active panel, then shows entry 0 for "ActionTips" or entry 1 for "ClothTips".
    /// The ScrollRect content is pointed at that panel's second child, so the array needs at least
    /// two panels, each with at least two children. Any other name changes nothing.
    /// </summary>
    public void PersonAdjustPanel(string BtnName)
    {
        switch (BtnName)
        {
            case "ActionTips":
                m_PersonAdujstPanel = PersonAdjPanel.Action;
                for (int i = 0; i < m_PersonAdjustPanels.Length; i++)
                {
                    if (m_PersonAdjustPanels[i].activeSelf)
                    {
                        m_PersonAdjustPanels[i].SetActive(false);
                    }
                }
                m_PersonAdjustPanels[0].SetActive(true);
                m_ChoosePanel.GetComponent<ScrollRect>().content = m_PersonAdjustPanels[0].transform.GetChild(1).GetComponent<RectTransform>();
                break;
            case "ClothTips":   //服装设置面板
                m_PersonAdujstPanel = PersonAdjPanel.Clothes;
                for (int i = 0; i < m_PersonAdjustPanels.Length; i++)
                {
                    if (m_PersonAdjustPanels[i].activeSelf)
                    {
                        m_PersonAdjustPanels[i].SetActive(false);
                    }
                }
                m_PersonAdjustPanels[1].SetActive(true);
                m_ChoosePanel.GetComponent<ScrollRect>().content = m_PersonAdjustPanels[1].transform.GetChild(1).GetComponent<RectTransform>();
                break;
        }
    }

}
