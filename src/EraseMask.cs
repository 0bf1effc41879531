/*
 * Lets the user erase or restore the alpha of a private copy of a RawImage's texture by dragging
 * the pointer, and fires events when editing starts and when enough pixels have changed. StartWork
 * or StartWorkForBrush must run first: they copy the shown texture into MyTex, show the copy and
 * take the first undo snapshot. Pointer down and drag call CheckPoint, which paints a disc of
 * brushSize around each point; drags fill gaps with points along a quadratic curve. Each
 * pointer-up stores a snapshot in colorList, and LeftAlt+Z steps back through the snapshots.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using MVCS;

public class EraseMask : MonoBehaviour, IPointerDownHandler, IDragHandler, IPointerUpHandler, IPointerEnterHandler, IPointerExitHandler
{
	/// <summary>
	/// 是否开始擦除
	/// </summary>
	public bool isStartEraser;
	/// <summary>
	/// 是否擦除结束
	/// </summary>
	public bool isEndEraser;
	public Action eraserStartEvent;
	public Action eraserEndEvent;


	public RawImage uiTex;


    /// <summary>
    /// tex is the source read from the RawImage; MyTex is the editable copy that replaces it on
    /// screen and is destroyed and rebuilt on each start.
    /// </summary>
    private Texture2D tex;
    private Texture2D MyTex;
    private int mWidth;
    private int mHeight;

    /// <summary>
    /// 图片所有像素的A值，用于计算擦除程度
    /// </summary>
    float maxColorA;
    /// <summary>
    /// Counts every alpha change made by CheckPoint in either mode, so painting the same pixel
    /// twice counts twice; maxColorA holds the total pixel count.
    /// </summary>
    float colorA;

    /// <summary>
    /// 画笔模式：true 是画笔大小操作 false 是擦除
    /// </summary>
    public bool brushModelDlag;

    [Header("Brush Size")]
    public int brushSize = 50;

    [Header("Rate")]
    public int rate = 90;

    bool startDraw;
    bool twoPoints;
    Vector2 lastPos; // 上一个位置
    Vector2 penultPos; // 上上个位置

    /// <summary>
    /// At 0.1 screen units per segment, any drag step of one unit or more reaches count 10 and
    /// jumps to effectNum.
    /// </summary>
    private float radius = 0.1f;
    private float distance = 0.1f;
    private int effectNum = 100;

    /// <summary>
    /// 保存的擦除数据，用于撤回
    /// </summary>
    public List<Color[]> colorList = new List<Color[]>();
    private double fate;

    /// <summary>
    /// 鼠标
    /// </summary>
    public Image cursorTexture;//光标图片
    float nowSliderValuev = 50f;//画笔强度
    Vector2 hotSpot = new Vector2(20, 20);
    CursorMode cursorMode = CursorMode.Auto;

	public void StartWork()
	{
		tex = (Texture2D)uiTex.mainTexture;
		Destroy(MyTex);
		MyTex = new Texture2D(tex.width, tex.height, TextureFormat.ARGB32, false);
        Debug.Log("图片宽：" + tex.width + "图片高:" + tex.height);
		mWidth = MyTex.width;
		mHeight = MyTex.height;
        Debug.Log("宽：" + mWidth + "高:" + mHeight);
        MyTex.SetPixels(tex.GetPixels());
        // 设置所有像素为透明
        SetMainTexAValueIsZero();
		MyTex.Apply();
        Debug.Log(MyTex.GetPixels()[0].a);
		uiTex.texture = MyTex;

        // For a 200x100 texture this is 20000; getTransparentPercent divides colorA by it.
        maxColorA = MyTex.GetPixels().Length;
        colorA = 0;

        isStartEraser = false;
        // The first snapshot is the starting state, so undo can always return to it.
        WriteIn();
	}
	/// <summary>
	///初始化绘画工作
	/// </summary>
	public void StartWorkForBrush()
	{
		tex = (Texture2D)uiTex.mainTexture;
		Destroy(MyTex);
		MyTex = new Texture2D(tex.width, tex.height, TextureFormat.ARGB32, false);
        Debug.Log("图片宽：" + tex.width + "图片高:" + tex.height);
		mWidth = MyTex.width;
		mHeight = MyTex.height;
        Debug.Log("宽：" + mWidth + "高:" + mHeight);
        MyTex.SetPixels(tex.GetPixels());
		MyTex.Apply();
        Debug.Log(MyTex.GetPixels()[0].a);
		uiTex.texture = MyTex;
        maxColorA = MyTex.GetPixels().Length;
        colorA = 0;

        isStartEraser = false;
        WriteIn();
	}
    /// <summary>
    /// 设置MainTex透明部分像素
    /// </summary>
    void SetMainTexAValueIsZero()
    {
        Debug.Log("设置所有的A值为0");
        Color[] color = MyTex.GetPixels();
        for (int i = 0; i < color.Length; i++)
        {
            if (color[i].a != 0)
            {
                color[i].a = 0;
            }
        }
        MyTex.SetPixels(color);
    }

    /// <summary>
    /// Builds a curve that starts at mid, ends at end and bends toward start, returning mid,
    /// segments-1 interior points, then end; segments 4 gives t = 0.25, 0.5, 0.75 and five points
    /// in all, and segments 1 gives just mid and end.
    /// </summary>
    public Vector2[] Beizier(Vector2 start, Vector2 mid, Vector2 end, int segments)
    {
        float t = 1f / segments;
        Vector2[] points = new Vector2[segments - 1];

        for (int i = 0; i < points.Length; i++)
        {
            float lerp = t * (i + 1);
            points[i] = (1 - lerp) * (1 - lerp) * mid + 2 * lerp * (1 - lerp) * start + lerp * lerp * end;
        }

        List<Vector2> result = new List<Vector2>();
        result.Add(mid);
        result.AddRange(points);
        result.Add(end);

        return result.ToArray();
    }
    public void OnPointerDown(PointerEventData eventData)
    {
        // Chooses the mode from the held mouse button before the end check, so the mode updates
        // even after editing has ended.
        SetMouseKeyModelForBrush();
        if (isEndEraser) return;
        startDraw = true;
        penultPos = eventData.position;
        CheckPoint(penultPos);
    }

    public void OnDrag(PointerEventData eventData)
    {
        if (isEndEraser) return;
        // The first drag after a press only records lastPos, because a curve needs two earlier
        // points.
        if (twoPoints && Vector2.Distance(eventData.position, lastPos) > distance)
        {
            Vector2 thatLastPos = lastPos;
            Vector2 lastPosNew = eventData.position;
            float dis = Vector2.Distance(thatLastPos, lastPosNew);
            CheckPoint(eventData.position);
            // A 0.35-unit move gives count 3, so Beizier returns four points; count is kept at
            // least 1 so Beizier never gets zero segments.
            int count = (int)(dis / radius);
            count = count < 1 ? 1 : count;
            if (count >= 10) count = effectNum;

            Vector2[] wzs = Beizier(penultPos, thatLastPos, lastPosNew, count);
            for (int i = 0; i < wzs.Length; i++)
                CheckPoint(wzs[i]);
            lastPos = lastPosNew;
            // penultPos becomes the point just before the new end and serves as the control point
            // of the next curve; with only two points it keeps its old value.
            if (wzs.Length > 2)
                penultPos = wzs[wzs.Length - 2];
        }
        else
        {
            twoPoints = true;
            lastPos = eventData.position;
        }
    }

    /// <summary>
    /// 设置鼠标按键模式
    /// </summary>
    void SetMouseKeyModelForBrush()
    {
        if (Input.GetMouseButton(0))
        {
            brushModelDlag = true;
        }
        if (Input.GetMouseButton(1))
        {
            brushModelDlag = false;
        }
    }

	public void OnPointerUp(PointerEventData eventData)
	{
		if (isEndEraser) return;
        startDraw = false;
        twoPoints = false;
	    WriteIn();
	}

    private void CheckPoint(Vector3 pScreenPos)
    {
        // Maps the screen point into the RawImage's local space; pixel indices are then this
        // position offset by half the texture size, so one local unit counts as one pixel with the
        // origin at the centre.
        Vector3 pUIWorldPos = Camera.main.ScreenToWorldPoint(pScreenPos);
		Vector3 clicked = this.uiTex.gameObject.transform.InverseTransformPoint(pUIWorldPos);
        // Points outside the image rectangle change nothing and do not start the progress check.
        if (clicked.x > -mWidth / 2 && clicked.x < mWidth / 2 && clicked.y > -mHeight / 2 && clicked.y < mHeight / 2)
        {
            for (int i = (int)clicked.x - brushSize; i < (int)clicked.x + brushSize; i++)
            {
                for (int j = (int)clicked.y - brushSize; j < (int)clicked.y + brushSize; j++)
                {
                    // Scans the square around the point and skips corners outside the circle of
                    // radius brushSize, then skips indices outside the texture.
                    if (Mathf.Pow(i - clicked.x, 2) + Mathf.Pow(j - clicked.y, 2) > Mathf.Pow(brushSize, 2)) continue;
                    if (i < 0 && i < -mWidth / 2) continue;
                    if (i > 0 && i + mWidth / 2 >= mWidth) continue;
                    if (j < 0 && j < -mHeight / 2) continue;
                    if (j > 0 && j + mHeight / 2 >= mHeight) continue;

                    // With brushModelDlag false (right button) visible pixels are cleared to alpha
                    // 0; with it true (left button) pixels are set back to alpha 1.
                    Color c = MyTex.GetPixel(i + mWidth / 2, j + mHeight / 2);
					// 这里是根据鼠标的选择来修改画笔的 擦除
                    if (c.a != 0 && !brushModelDlag)
                    {
                        c.a = 0;
                        colorA += 1;
                        MyTex.SetPixel(i + mWidth / 2, j + mHeight / 2, c);
                    }
                    // 这里是根据鼠标的选择来修改画笔的 复原
                    if (c.a != 1 && brushModelDlag)
                    {
                        c.a = 1;
                        colorA += 1;
                        MyTex.SetPixel(i + mWidth / 2, j + mHeight / 2, c);
                    }
                }
            }
            // Only the first painted point starts the repeating progress check every 0.2 seconds
            // and raises eraserStartEvent.
            if (!isStartEraser)
            {
                isStartEraser = true;
                InvokeRepeating("getTransparentPercent", 0, 0.2f);
                if (eraserStartEvent != null)
                    eraserStartEvent();

            }
            // One Apply per call uploads all SetPixel changes of this disc together.
            MyTex.Apply();
        }
    }
    public void getTransparentPercent()
    {
        if (isEndEraser) return;
        // For example, colorA 18000 over 20000 pixels gives 90, which meets the default rate of 90
        // and ends editing.
        fate = colorA / maxColorA * 100;
        fate = (float)System.Math.Round(fate, 2);
        if (fate >= rate)
        {
            isEndEraser = true;
            CancelInvoke("getTransparentPercent");
            if (eraserEndEvent != null)
                eraserEndEvent();
        }
    }
    /// <summary>
    /// 存储撤回的数据
    /// </summary>
    public void WriteIn()
    {
        colorList.Add(MyTex.GetPixels());
    }
    private void Awake()
    {
        // Expects the cursor image at a fixed path two levels above this object; Find returns null
        // and GetComponent then throws if the path is absent.
        cursorTexture = transform.parent.parent.Find("hintCanvas/TwoDBrushDotFormat").GetComponent<Image>();
    }
    // Update is called once per frame
    void Update()
    {
        if (Input.GetKey(KeyCode.LeftAlt) && Input.GetKeyDown(KeyCode.Z))
        {
            if (MVCS.Singleton<MVCS.ControllerManager>.Instance.view.twoDBrushPanel.StartbrushToggle.isOn)
            {
                Debug.Log("开始读取");
                Read();
            }
        }

        if (PublicAttribute.isOpenBrushTriggle && PublicAttribute.isOpenErasureTriggle)
        {
            // While both brush and erase toggles are on, the cursor image follows the mouse and
            // the wheel changes the brush slider in steps of ten times the wheel value.
            cursorTexture.rectTransform.position = Input.mousePosition;
            float mouseScrollWheel = MVCS.Singleton<MVCS.ControllerManager>.Instance.inputControl.MouseScrollWheel;
            MVCS.Singleton<MVCS.ControllerManager>.Instance.view.twoDBrushPanel.brushSlider.value += mouseScrollWheel * 10;
        }
    }
    
    private void Read()
    {
        if (colorList.Count >= 0)
        {
            // Undo needs at least two snapshots: with [A, B, C] it shows B and drops C, and with
            // only A it does nothing.
            if (colorList.Count <= 1) return;
            {
                Debug.Log("擦除撤回");
                MyTex.SetPixels(colorList[colorList.Count - 2]);
                MyTex.Apply();
                colorList.Remove(colorList[colorList.Count - 1]);
            }
        }
    }

    public void SetTex(Color[] color)
    {
        // An empty array leaves the texture unchanged.
        if (color.Length != 0)
        {
            MyTex.SetPixels(color);
            MyTex.Apply();
        }
    }
    void OnEnable()
    {
        // Enabling the component again drops all undo history, so StartWork must run again to
        // store a base snapshot.
        colorList.Clear();
    }
    /// <summary>
    /// 鼠标识别UI时修改鼠标样式 
    /// </summary>
    public void OnPointerEnter(PointerEventData eventData)
    {
        SetImageState(true);
        // Shows the custom cursor image on entry; SetImageState(false) on exit hides it and calls
        // SetCursorStatus(true).
        ToolUtils.SetCursorStatus(false);
    }

    public void SetImageState(bool ison)
    {
        if(ison)
            cursorTexture.gameObject.SetActive(ison);
        if(!ison)
        {
            cursorTexture.gameObject.SetActive(ison);
            ToolUtils.SetCursorStatus(true);
        }
    }

    public void OnPointerExit(PointerEventData eventData)
    {
        SetImageState(false);
    }
}
