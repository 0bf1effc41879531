/*
 * Mirrors the local rotations of an IK rig's joints onto UI sliders, one slider per Euler axis per
 * joint. Both filler methods read each joint's localEulerAngles from the assigned solver and write
 * them into the matching slider. InitialValue copies the raw angles, while InitialValues first
 * sends every angle through GetLocalEulerAngles so it is wrapped toward the slider's range. Both
 * fillers dereference the solver and every slider field, so all of them must be assigned before
 * either one runs.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each public Slider field pairs with one axis of one joint transform on iKSolver; the Header
/// attributes only group them per joint in the Inspector.
/// </summary>
public class IKUIRotationControl : MonoBehaviour {

    /// <summary>
    /// Source of every joint transform read by both fillers; if it is unassigned, the first joint
    /// read fails.
    /// </summary>
    public IKSolverFullBodyControl iKSolver;

    [Header("头")]
    public Slider headX;
    public Slider headY;
    public Slider headZ;
    [Header("腰")]
    public Slider waistX;
    public Slider waistY;
    public Slider waistZ;
    [Header("左肩膀")]
    public Slider lShoulderX;
    public Slider lShoulderY;
    public Slider lShoulderZ;
    [Header("右肩膀")]
    public Slider rShoulderX;
    public Slider rShoulderY;
    public Slider rShoulderZ;
    [Header("左手肘")]
    public Slider lElbowY;
    public Slider lElbowZ;
    [Header("右手肘")]
    public Slider rElbowY;
    public Slider rElbowZ;
    [Header("左手")]
    public Slider lHandX;
    public Slider lHandY;
    public Slider lHandZ;
    [Header("右手")]
    public Slider rHandX;
    public Slider rHandY;
    public Slider rHandZ;
    [Header("左腿")]
    public Slider lLegX;
    public Slider lLegY;
    public Slider lLegZ;
    [Header("右腿")]
    public Slider rLegX;
    public Slider rLegY;
    public Slider rLegZ;
    [Header("左小腿")]
    public Slider lKneeX;
    public Slider lKneeY;
    public Slider lKneeZ;
    [Header("右小腿")]
    public Slider rKneeX;
    public Slider rKneeY;
    public Slider rKneeZ;
    [Header("左脚裸")]
    public Slider lFootX;
    public Slider lFootY;
    public Slider lFootZ;
    [Header("右脚裸")]
    public Slider rFootX;
    public Slider rFootY;
    public Slider rFootZ;

    void Awake () {
	}

	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void FixedUpdate() {
    }

    /// <summary>
    /// Copies each joint's local Euler angles straight into its slider. Unity reports these angles
    /// between 0 and 360, so on a slider ranging from -180 to 180 an angle of 350 is clamped to 180
    /// instead of being shown as -10.
    /// </summary>
    void InitialValue() {
        headX.value = iKSolver.head.localEulerAngles.x;
        headY.value = iKSolver.head.localEulerAngles.y;
        headZ.value = iKSolver.head.localEulerAngles.z;
        waistX.value = iKSolver.waist.localEulerAngles.x;
        waistY.value = iKSolver.waist.localEulerAngles.y;
        waistZ.value = iKSolver.waist.localEulerAngles.z;
        lShoulderX.value = iKSolver.leftShoulder.localEulerAngles.x;
        lShoulderY.value = iKSolver.leftShoulder.localEulerAngles.y;
        lShoulderZ.value = iKSolver.leftShoulder.localEulerAngles.z;
        rShoulderX.value = iKSolver.rightShoulder.localEulerAngles.x;
        rShoulderY.value = iKSolver.rightShoulder.localEulerAngles.y;
        rShoulderZ.value = iKSolver.rightShoulder.localEulerAngles.z;
        lElbowY.value = iKSolver.leftElbow.localEulerAngles.y;
        lElbowZ.value = iKSolver.leftElbow.localEulerAngles.z;
        rElbowY.value = iKSolver.rightElbow.localEulerAngles.y;
        rElbowZ.value = iKSolver.rightElbow.localEulerAngles.z;
        lHandX.value = iKSolver.leftHand.localEulerAngles.x;
        lHandY.value = iKSolver.leftHand.localEulerAngles.y;
        lHandZ.value = iKSolver.leftHand.localEulerAngles.z;
        rHandX.value = iKSolver.rightHand.localEulerAngles.x;
        rHandY.value = iKSolver.rightHand.localEulerAngles.y;
        rHandZ.value = iKSolver.rightHand.localEulerAngles.z;
        lLegX.value = iKSolver.leftLeg.localEulerAngles.x;
        lLegY.value = iKSolver.leftLeg.localEulerAngles.y;
        lLegZ.value = iKSolver.leftLeg.localEulerAngles.z;
        rLegX.value = iKSolver.rightLeg.localEulerAngles.x;
        rLegY.value = iKSolver.rightLeg.localEulerAngles.y;
        rLegZ.value = iKSolver.rightLeg.localEulerAngles.z;
        lKneeX.value = iKSolver.leftKnee.localEulerAngles.x;
        lKneeY.value = iKSolver.leftKnee.localEulerAngles.y;
        lKneeZ.value = iKSolver.leftKnee.localEulerAngles.z;
        rKneeX.value = iKSolver.rightKnee.localEulerAngles.x;
        rKneeY.value = iKSolver.rightKnee.localEulerAngles.y;
        rKneeZ.value = iKSolver.rightKnee.localEulerAngles.z;
        lFootX.value = iKSolver.leftFoot.localEulerAngles.x;
        lFootY.value = iKSolver.leftFoot.localEulerAngles.y;
        lFootZ.value = iKSolver.leftFoot.localEulerAngles.z;
        rFootX.value = iKSolver.rightFoot.localEulerAngles.x;
        rFootY.value = iKSolver.rightFoot.localEulerAngles.y;
        rFootZ.value = iKSolver.rightFoot.localEulerAngles.z;
    }

    /// <summary>
    /// Uses the same joint-to-slider mapping as InitialValue, but each angle passes through
    /// GetLocalEulerAngles, which moves angles above the slider's maximum down by one turn before
    /// they are assigned.
    /// </summary>
    void InitialValues() {
        GetLocalEulerAngles(headX, iKSolver.head.localEulerAngles.x);
        GetLocalEulerAngles(headY, iKSolver.head.localEulerAngles.y);
        GetLocalEulerAngles(headZ, iKSolver.head.localEulerAngles.z);
        GetLocalEulerAngles(waistX, iKSolver.waist.localEulerAngles.x);
        GetLocalEulerAngles(waistY, iKSolver.waist.localEulerAngles.y);
        GetLocalEulerAngles(waistZ, iKSolver.waist.localEulerAngles.z);
        GetLocalEulerAngles(lShoulderX, iKSolver.leftShoulder.localEulerAngles.x);
        GetLocalEulerAngles(lShoulderY, iKSolver.leftShoulder.localEulerAngles.y);
        GetLocalEulerAngles(lShoulderZ, iKSolver.leftShoulder.localEulerAngles.z);
        GetLocalEulerAngles(rShoulderX, iKSolver.rightShoulder.localEulerAngles.x);
        GetLocalEulerAngles(rShoulderY, iKSolver.rightShoulder.localEulerAngles.y);
        GetLocalEulerAngles(rShoulderZ, iKSolver.rightShoulder.localEulerAngles.z);
        GetLocalEulerAngles(lElbowY, iKSolver.leftElbow.localEulerAngles.y);
        GetLocalEulerAngles(lElbowZ, iKSolver.leftElbow.localEulerAngles.z);
        GetLocalEulerAngles(rElbowY, iKSolver.rightElbow.localEulerAngles.y);
        GetLocalEulerAngles(rElbowZ, iKSolver.rightElbow.localEulerAngles.z);
        GetLocalEulerAngles(lHandX, iKSolver.leftHand.localEulerAngles.x);
        GetLocalEulerAngles(lHandY, iKSolver.leftHand.localEulerAngles.y);
        GetLocalEulerAngles(lHandZ, iKSolver.leftHand.localEulerAngles.z);
        GetLocalEulerAngles(rHandX, iKSolver.rightHand.localEulerAngles.x);
        GetLocalEulerAngles(rHandY, iKSolver.rightHand.localEulerAngles.y);
        GetLocalEulerAngles(rHandZ, iKSolver.rightHand.localEulerAngles.z);
        GetLocalEulerAngles(lLegX, iKSolver.leftLeg.localEulerAngles.x);
        GetLocalEulerAngles(lLegY, iKSolver.leftLeg.localEulerAngles.y);
        GetLocalEulerAngles(lLegZ, iKSolver.leftLeg.localEulerAngles.z);
        GetLocalEulerAngles(rLegX, iKSolver.rightLeg.localEulerAngles.x);
        GetLocalEulerAngles(rLegY, iKSolver.rightLeg.localEulerAngles.y);
        GetLocalEulerAngles(rLegZ, iKSolver.rightLeg.localEulerAngles.z);
        GetLocalEulerAngles(lKneeX, iKSolver.leftKnee.localEulerAngles.x);
        GetLocalEulerAngles(lKneeY, iKSolver.leftKnee.localEulerAngles.y);
        GetLocalEulerAngles(lKneeZ, iKSolver.leftKnee.localEulerAngles.z);
        GetLocalEulerAngles(rKneeX, iKSolver.rightKnee.localEulerAngles.x);
        GetLocalEulerAngles(rKneeY, iKSolver.rightKnee.localEulerAngles.y);
        GetLocalEulerAngles(rKneeZ, iKSolver.rightKnee.localEulerAngles.z);
        GetLocalEulerAngles(lFootX, iKSolver.leftFoot.localEulerAngles.x);
        GetLocalEulerAngles(lFootY, iKSolver.leftFoot.localEulerAngles.y);
        GetLocalEulerAngles(lFootZ, iKSolver.leftFoot.localEulerAngles.z);
        GetLocalEulerAngles(rFootX, iKSolver.rightFoot.localEulerAngles.x);
        GetLocalEulerAngles(rFootY, iKSolver.rightFoot.localEulerAngles.y);
        GetLocalEulerAngles(rFootZ, iKSolver.rightFoot.localEulerAngles.z);
    }

    /// <summary>
    /// Writes an angle into a slider after shifting it toward the slider's range. Nothing is
    /// returned; the result lands only in slider.value, and setting that value also notifies the
    /// slider's onValueChanged listeners.
    /// </summary>
    void GetLocalEulerAngles(Slider slider,float angles) {
        // Angles above 360 are first reduced modulo 360, so 725 becomes 5, and the shift below
        // then applies to the reduced value.
        if (angles > 360)
        {
            angles %= 360;
            // An angle still above the slider's maximum is moved one turn down: with maxValue 180,
            // 350 becomes -10, which is the same orientation. The check against 0 keeps a zero
            // angle unchanged even when maxValue is negative.
            if (angles > slider.maxValue && angles != 0)
            {
                angles -= 360;
            }
        }
        else {
            // Angles of 360 or less take the same one-turn shift without the modulo step; exactly
            // 360 with maxValue 180 becomes 0.
            if (angles > slider.maxValue && angles != 0) {
                angles -= 360;
            }
        }
        // Only one shift of 360 is ever applied, so a value still outside minValue..maxValue is
        // clamped by the slider: with a range of -90 to 90, 200 becomes -160 and then shows as
        // -90.
        slider.value = angles;
    }




}
