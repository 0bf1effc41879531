namespace MVCS
{
    public class LeftPanelControl
    {
        /// <summary>
        /// Camera speed factor of the joysticks (EasyTouchMoveRotation).
        /// </summary>
        public float Firstspeed;

        public void InitData()
        {
            Firstspeed = 50;
        }
    }
}
