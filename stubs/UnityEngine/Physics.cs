// Stand-in for UnityEngine.Physics: ray casts against the enabled colliders of active objects.
using System;

namespace UnityEngine
{
    public static class Physics
    {
        public const int DefaultRaycastLayers = ~(1 << 2);

        public static bool Raycast(Ray ray, out RaycastHit hitInfo) { return Raycast(ray, out hitInfo, Mathf.Infinity, DefaultRaycastLayers); }

        /// <summary>The nearest hit within maxDistance on a collider whose layer is in layerMask.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default(RaycastHit);
            float best = maxDistance;
            bool hit = false;
            foreach (Component c in EngineHost.Components)
            {
                Collider col = c as Collider;
                if (col == null || !col.enabled || !col.gameObject.activeInHierarchy || (layerMask & (1 << col.gameObject.layer)) == 0)
                {
                    continue;
                }
                // The ray in the box's local space keeps its parameter: t is the world distance.
                Transform t = col.transform;
                Vector3 o = t.InverseTransformPoint(ray.origin), d = t.InverseTransformPoint(ray.origin + ray.direction) - o;
                // Every collider is tested here as a unit cube centred on its transform, whatever
                // its real shape, size or centre, unlike Unity, which uses each collider's own
                // geometry.
                Vector3 min = Vector3.one * -0.5f, max = Vector3.one * 0.5f;
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    float oi = o[i], di = d[i], lo = min[i], hi = max[i];
                    if (Math.Abs(di) < 1e-12f)
                    {
                        if (oi < lo || oi > hi)
                        {
                            far = float.NegativeInfinity;
                        }
                        continue;
                    }
                    float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near >= 0 && near <= best)
                {
                    best = near;
                    hit = true;
                    hitInfo = new RaycastHit { collider = col, point = ray.GetPoint(near) };
                }
            }
            return hit;
        }
    }
}
