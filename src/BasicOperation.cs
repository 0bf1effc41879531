/*
 * Moves and spins a given Transform from keyboard keys each frame, with a shared speed factor that
 * ramps up while keys are held. Move reads the keys and calls Translate or Rotation, and each of
 * these raises speed by the frame time, up to 5. ResetDownTimer puts speed back to 1 when a move
 * key is pressed or any handled key is released. Move must be called once per frame for the ramp
 * and the key-edge checks to work.
 */
using UnityEngine;

public class BasicOperation
{
    private bool isLock;
    private float speed = 1;
    private bool canDrag;
    
    public BasicOperation()
    { }
    public void Move(Transform goods)
    {
        // Holding Left Alt skips every key, including the speed reset.
        if (Input.GetKey(KeyCode.LeftAlt)) { return; }
        if (Input.GetKeyDown(KeyCode.A) || Input.GetKeyDown(KeyCode.D) || Input.GetKeyDown(KeyCode.Q)
            || Input.GetKeyDown(KeyCode.W) || Input.GetKeyDown(KeyCode.E) || Input.GetKeyDown(KeyCode.S))
        {  ResetDownTimer();  }
        if (Input.GetKey(KeyCode.A))
        {  Translate(goods, -Camera.main.transform.right); }
        if (Input.GetKey(KeyCode.D))
        {  Translate(goods, Camera.main.transform.right);}
        if (Input.GetKey(KeyCode.S))
        { 
            // Zeroing y keeps W and S level. The vector is not renormalised, so with the camera
            // pitched 60 degrees the horizontal pace halves.
            Vector3 vector = -Camera.main.transform.forward;
            vector.y = 0;
            Translate(goods, vector); 
        }
        if (Input.GetKey(KeyCode.W))
        { 
            Vector3 vector = Camera.main.transform.forward;
            vector.y = 0;
            Translate(goods, vector);
        }
        if (Input.GetKey(KeyCode.Q))
        { Translate(goods, Vector3.up); }
        if (Input.GetKey(KeyCode.E))
        { Translate(goods, Vector3.down); }
        if (Input.GetKey(KeyCode.Z))
        { Rotation(goods, new Vector3(0,1,0)); }
        if (Input.GetKey(KeyCode.C))
        { Rotation(goods, new Vector3(0, -1, 0)); }
        if (Input.GetKeyUp(KeyCode.A) || Input.GetKeyUp(KeyCode.D) || Input.GetKeyUp(KeyCode.Q)
            || Input.GetKeyUp(KeyCode.W) || Input.GetKeyUp(KeyCode.E) || Input.GetKeyUp(KeyCode.S)
            || Input.GetKeyUp(KeyCode.Z) || Input.GetKeyUp(KeyCode.C))
        { ResetDownTimer(); }
    }

    /// <summary>
    /// 右键旋转
    /// </summary>
    /// <param name="goods"></param>
    /// <param name="value"></param>
    public void RotationRight(Transform goods, float value)
    {
        // speed is applied here and again inside Rotation, so at speed 2 the turn is 2*2*10 = 40
        // degrees per second about the camera's right axis.
        this.Rotation(goods, Camera.main.transform.right * speed);
    }

    /// <summary>
    /// 左键旋转
    /// </summary>
    /// <param name="goods"></param>
    /// <param name="value"></param>
    public void RotationForward(Transform goods, float value)
    {
        this.Rotation(goods, Camera.main.transform.forward * speed);
    }

    /// <summary>
    /// 平移
    /// </summary>
    /// <param name="goods"></param>
    /// <param name="direction"></param>
    protected void Translate(Transform goods, Vector3 direction)
    {
        PlusPlusDownTimer();
        // Speed is applied here only. At speed 5, A and Q both move 5*0.45 = 2.25 units/s.
        goods.Translate(direction * Time.deltaTime * 0.45f * speed, Space.World);
    }

    /// <summary>
    /// 旋转
    /// </summary>
    /// <param name="goods"></param>
    /// <param name="direction"></param>
    protected void Rotation(Transform goods, Vector3 direction)
    {
        PlusPlusDownTimer();
        goods.Rotate( direction * Time.deltaTime * 10 * speed, Space.World);
    }

    private void PlusPlusDownTimer()
    {
        // Each Translate or Rotation call adds the frame time, so two held keys ramp twice as
        // fast. With one key held, speed climbs from 1 to the cap of 5 in 4 seconds.
        speed += Time.deltaTime;
        if (speed > 5)
        {
            speed = 5;
        }
    }

    private void ResetDownTimer()
    {
        speed = 1;
    }
}
