using System;
using System.Collections;
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.UI;
using MVCS;
using Manager;
using Tools;
using Object = UnityEngine.Object;

public class SpinBall : UnityEngine.MonoBehaviour
{
    public void SetOutlineList(int index, bool isShow) { throw new System.NotImplementedException(); }
    public void SetSpinList(int index, bool isShow) { throw new System.NotImplementedException(); }
}
