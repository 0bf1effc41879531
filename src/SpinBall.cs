using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The rotation handle: one ring outline and one spin marker per axis (x, y, z), set by the rig.
/// </summary>
public class SpinBall : MonoBehaviour
{
    public List<cakeslice.Outline> outlineList = new List<cakeslice.Outline>();
    public List<GameObject> spinList = new List<GameObject>();

    public void SetOutlineList(int index, bool isShow)
    {
        outlineList[index].eraseRenderer = !isShow;
    }

    public void SetSpinList(int index, bool isShow)
    {
        spinList[index].SetActive(isShow);
    }
}
