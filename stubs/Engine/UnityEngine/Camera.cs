// Stand-in for the Unity engine: Camera, a 60-degree perspective view through its Transform, on the whole screen.
using System;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        private const float FieldOfView = 60f;

        public float aspect
        {
            get { return Screen.width / (float)Screen.height; }
        }

        /// <summary>
        /// x, y from 0 to 1 across the view, z the distance in front of the camera.
        /// </summary>
        public Vector3 WorldToViewportPoint(Vector3 position)
        {
            Vector3 local = transform.InverseTransformPoint(position);
            float f = Focal;
            float z = Math.Abs(local.z) < 1e-6f ? 1e-6f : local.z;
            return new Vector3((local.x * f / aspect / z + 1f) / 2f, (local.y * f / z + 1f) / 2f, local.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 viewport = WorldToViewportPoint(position);
            return new Vector3(viewport.x * Screen.width, viewport.y * Screen.height, viewport.z);
        }

        public Ray ScreenPointToRay(Vector3 position)
        {
            float f = Focal;
            float ndcX = position.x / Screen.width * 2f - 1f;
            float ndcY = position.y / Screen.height * 2f - 1f;
            Vector3 direction = transform.TransformDirection(new Vector3(ndcX * aspect / f, ndcY / f, 1f));
            return new Ray(transform.position, direction);
        }

        private static float Focal
        {
            get { return 1f / (float)Math.Tan(FieldOfView * Math.PI / 360.0); }
        }
    }
}
