/*
 * A news-row UI item that finds its badge, text fields and two buttons by child name in Awake. The
 * public fields are overwritten there, and the row's NewsList data is held through a plain
 * property.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollNews : MonoBehaviour {

    /// <summary>
    /// 未读消息
    /// </summary>
    public GameObject newNews;
    /// <summary>
    /// 头条
    /// </summary>
    public Text txtHeadine;
    /// <summary>
    /// 新闻语句
    /// </summary>
    public Text txtNews;
    /// <summary>
    /// 新闻时间
    /// </summary>
    public Text txtTime;
    public string type;
    public bool isSetValue = false;
    private NewsList _newsList;
    public Button btnRead;
    public Button btnDetail;

    public NewsList NewsList
    {
        get
        {
            return _newsList;
        }

        set
        {
            _newsList = value;
        }
    }

    void Awake()
    {
        // Each named child must exist, or Find returns null and the lookup throws.
        newNews = transform.Find("imgNewNews").gameObject;
        txtHeadine = transform.Find("txtHeadline").GetComponent<Text>();
        txtNews = transform.Find("txtNews").GetComponent<Text>();
        txtTime = transform.Find("txtTime").GetComponent<Text>();
        btnRead = transform.Find("Button").GetComponent<Button>();
        btnDetail = transform.Find("BtnDetal").GetComponent<Button>();
    }
    void Start()
    {

    }
}
