/*
 * Thin overloads over Physics.Raycast. They supply the shared defaultDistance when no distance is
 * given. The point-returning forms hand back only the hit point from the RaycastHit.
 */
using UnityEngine;

namespace EngineCommon.Assistant
{
    public static class PhysicsHelper
    {
        /// <summary>
        /// Default distance
        /// </summary>
        public static float defaultDistance = 50.0f;


        /// <summary>
        /// Every overload without a distance argument reads defaultDistance at call time, and it is
        /// a public static, so changing it affects all such callers at once.
        /// </summary>
        public static bool Raycast(Vector3 pos, Vector3 dir)
        {
            return Physics.Raycast(pos, dir, defaultDistance);
        }


        public static bool Raycast(Vector3 pos, Vector3 dir, float distance)
        {
            return Physics.Raycast(pos, dir, distance);
        }


        /// <summary>
        /// An int third argument binds here as a layer mask, so a literal such as 50 is a mask
        /// while 50f selects the distance overload.
        /// </summary>
        public static bool Raycast(Vector3 pos, Vector3 dir, int layerMask)
        {
            return Physics.Raycast(pos, dir, defaultDistance, layerMask);
        }


        public static bool Raycast(Vector3 pos, Vector3 dir, float distance, int layerMask)
        {
            return Physics.Raycast(pos, dir, distance, layerMask);
        }


        public static bool Raycast(Vector3 pos, Vector3 dir, out Vector3 point)
        {
            RaycastHit hit;
            bool result = Physics.Raycast(pos, dir, out hit, defaultDistance);
            // point is copied whether or not anything was hit, so it is only meaningful when
            // result is true.
            point = hit.point;

            return result;
        }


        public static bool Raycast(Vector3 pos, Vector3 dir, out Vector3 point, float distance)
        {
            RaycastHit hit;
            bool result = Physics.Raycast(pos, dir, out hit, distance);
            point = hit.point;

            return result;
        }


        public static bool Raycast(Vector3 pos, Vector3 dir, out Vector3 point, int layerMask)
        {
            RaycastHit hit;
            bool result = Physics.Raycast(pos, dir, out hit, defaultDistance, layerMask);
            point = hit.point;

            return result;
        }


        public static bool Raycast(Vector3 pos, Vector3 dir, out Vector3 point, float distance, int layerMask)
        {
            RaycastHit hit;
            bool result = Physics.Raycast(pos, dir, out hit, distance, layerMask);
            point = hit.point;

            return result;
        }
    }
}
