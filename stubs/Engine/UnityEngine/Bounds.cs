// Stand-in for the Unity engine: Bounds, an axis-aligned box.
using System;

namespace UnityEngine
{
    public struct Bounds
    {
        public Bounds(Vector3 center, Vector3 size)
        {
            this.center = center;
            this.size = size;
        }

        public Vector3 center { get; }

        public Vector3 size { get; }

        public Vector3 extents
        {
            get { return size * 0.5f; }
        }

        /// <summary>
        /// Whether the ray meets the box (slab test).
        /// </summary>
        public bool IntersectRay(Ray ray)
        {
            Vector3 min = center - extents;
            Vector3 max = center + extents;
            double near = double.NegativeInfinity;
            double far = double.PositiveInfinity;
            float[] origin = { ray.origin.x, ray.origin.y, ray.origin.z };
            float[] direction = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] low = { min.x, min.y, min.z };
            float[] high = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(direction[i]) < 1e-12f)
                {
                    if (origin[i] < low[i] || origin[i] > high[i])
                    {
                        return false;
                    }
                    continue;
                }
                double t1 = (low[i] - origin[i]) / direction[i];
                double t2 = (high[i] - origin[i]) / direction[i];
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            return near <= far && far >= 0;
        }
    }
}
