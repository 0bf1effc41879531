// Stand-in for UnityEngine.Camera: the projection between the world and the screen (nothing is drawn).
using System.Linq;

namespace UnityEngine
{
    public class Camera : UnityEngine.Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public float nearClipPlane { get; set; } = 0.3f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public int pixelWidth => Screen.width;
        public int pixelHeight => Screen.height;
        public float aspect => (float)pixelWidth / pixelHeight;

        /// <summary>The first enabled camera on an active object tagged "MainCamera".</summary>
        public static Camera main => allCameras.FirstOrDefault(c => c.CompareTag("MainCamera"));

        public static Camera[] allCameras => EngineHost.Components.OfType<Camera>().Where(c => c.isActiveAndEnabled).ToArray();

        /// <summary>Pixels from the bottom left; z is the distance along the camera's forward.</summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 d = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            Vector2 half = HalfView(d.z);
            return new Vector3((d.x / half.x + 1) / 2 * pixelWidth, (d.y / half.y + 1) / 2 * pixelHeight, d.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            Vector2 half = HalfView(position.z);
            Vector3 d = new Vector3((position.x / pixelWidth * 2 - 1) * half.x, (position.y / pixelHeight * 2 - 1) * half.y, position.z);
            return transform.position + transform.rotation * d;
        }

        /// <summary>From the near plane through the screen point.</summary>
        public Ray ScreenPointToRay(Vector3 pos)
        {
            Vector3 origin = ScreenToWorldPoint(new Vector3(pos.x, pos.y, nearClipPlane));
            return new Ray(origin, orthographic ? transform.forward : origin - transform.position);
        }

        /// <summary>Half the width and height of the view at a distance along the forward axis.</summary>
        Vector2 HalfView(float distance)
        {
            float h = orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector2(h * aspect, h);
        }
    }
}
