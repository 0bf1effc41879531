/*
 * Wraps a UI Text once at Start by inserting line breaks so each line holds num characters;
 * newlines already in the text count as ordinary characters.
 */
using UnityEngine;
using UnityEngine.UI;


public class AutoEnter : MonoBehaviour
{

    string thistext;
    [Header("每行字数限制")]
    public int num = 30;
    int num1 = 0;
    // Use this for initialization
    void Start()
    {
        SetNum();
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetNum()
    {
        thistext = GetComponent<Text>().text.ToString();

        if (thistext != null)
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder(thistext);

            for (int i = 0; i < sb.Length; i++)//遍历字符数
            {
                // With num 30, breaks go in at indexes 30, 61, 92. Each inserted newline lengthens
                // sb, so every break is followed by 30 original characters. Running this again on
                // wrapped text adds further breaks.
                if (i != 0 && i % (num + 1) == num)//如果到了需要换行的位置时
                {
                    sb.Insert(i, "\n");//就插入换行符
                }
            }
            thistext = sb.ToString();//一定记住要把修改后的值赋回thistext

            GetComponent<Text>().text = thistext.ToString();
        }
    }
}
