using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One purchasable-goods slot: Awake finds its Toggle and the named text children, and GetGodsList
/// fills in the texts and ids.
/// </summary>
public class ToggleMoney : MonoBehaviour
{
    public Toggle toggle;
    public Text txtLabel;
    public Text txtValue;
    public Text txtOriginal;
    public Text txtDescription;
    public string description;
    public string imgPaht;
    //权限id
    public int id;
    //商品id
    public int categoryId;

    private void Awake()
    {
        // The Toggle must come first, since the text children are searched for under its
        // transform.
        toggle = GetComponentInChildren<Toggle>();
        txtLabel = toggle.transform.Find("Label").GetComponent<Text>();
        txtValue = toggle.transform.Find("txtValue").GetComponent<Text>();
        txtOriginal = toggle.transform.Find("txtOriginal").GetComponent<Text>();
        txtDescription = toggle.transform.Find("txtDescription").GetComponent<Text>();
    }
}
