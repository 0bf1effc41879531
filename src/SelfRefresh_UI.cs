/*
 * Finds the updater's progress bar, progress text and update prompt, with its version text, info
 * text and yes and no buttons, under the "Panel" child in Awake. It exposes them as fields for
 * SelfRefresh_Software, which fills and shows them.
 */
using UnityEngine.UI;
using UnityEngine;

public class SelfRefresh_UI : MonoBehaviour {

    [HideInInspector]
    public Scrollbar scrollbar;//进度条 控制进度条长度
    [HideInInspector]
    public Text schedule;//进度条 控制进度条百分比

    [HideInInspector]
    public Transform refreshPanel;
    [HideInInspector]
    public Text versions;
    [HideInInspector]
    public Text peculiarity;
    [HideInInspector]
    public Button yesButton;
    [HideInInspector]
    public Button noButton;

    #region

    void Awake() {
        InitGetUI();
    }

    /// <summary>
    /// Every Find must match the child names exactly. A missing child makes the next Find or
    /// GetComponent throw.
    /// </summary>
    void InitGetUI() {
        Transform panel = transform.Find("Panel");
        scrollbar = panel.Find("Scrollbar").GetComponent<Scrollbar>();
        schedule = panel.Find("schedule").GetComponent<Text>();

        refreshPanel = panel.Find("refreshPanel");
        versions = refreshPanel.Find("versions").GetComponent<Text>();
        peculiarity = refreshPanel.Find("peculiarity").GetComponent<Text>();
        yesButton = refreshPanel.Find("yesButton").GetComponent<Button>();
        noButton = refreshPanel.Find("noButton").GetComponent<Button>();
    }

    /// <summary>
    /// Shows or hides the prompt and the progress display together. SetSchedule alone switches only
    /// the progress bar and text, so the prompt can be hidden while a download runs.
    /// </summary>
    public void SetSelfRefreshUI(bool isSelef) {
        refreshPanel.gameObject.SetActive(isSelef);
        SetSchedule(isSelef);
    }


    public void SetSchedule(bool isSelef) {
        scrollbar.gameObject.SetActive(isSelef);
        schedule.gameObject.SetActive(isSelef);
    }

    #endregion
}
