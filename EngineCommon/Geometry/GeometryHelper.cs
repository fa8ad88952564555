/*
 * Solves for the intersection point of two 3D lines, each given as a point and a direction, and
 * for the circle through three points. Both intersection methods first reject degenerate
 * configurations with exact float checks, then compute the parameter along the first line from
 * cross products.
 */
using UnityEngine;

namespace EngineCommon.Geometry
{
    public static class GeometryHelper
    {
        /// <summary>
        /// Scales every returned radius up by a factor of 1.00001.
        /// </summary>
        const float RadiusEpsilon = 1.00001f;

        /// <summary>
        /// 计算两条直线的交点，两条直线需共面。
        /// </summary>
        /// <returns><c>true</c>, if intersect was found, <c>false</c> otherwise.</returns>
        /// <param name="p1">P1.</param>
        /// <param name="v1">V1.</param>
        /// <param name="p2">P2.</param>
        /// <param name="v2">V2.</param>
        /// <param name="result">Result.</param>
        public static bool Intersect(Vector3 p1, Vector3 v1, Vector3 p2, Vector3 v2, ref Vector3 result)
        {
            Vector3 ws = p1;
            Vector3 wl = p1 + v1;
            Vector3 ts = p2;
            Vector3 tl = p2 + v2;

            float startX = wl.x - ws.x;
            float startY = wl.y - ws.y;
            float startZ = wl.z - ws.z;
            float p2sX = ts.x - ws.x;
            float p2sY = ts.y - ws.y;
            float p2sZ = ts.z - ws.z;
            float p2lX = tl.x - ws.x;
            float p2lY = tl.y - ws.y;
            float p2lZ = tl.z - ws.z;
            // Compares cross-product components of the first direction with the offsets to both
            // ends of the second line; when they agree, the second line lies on the first and
            // there is no single intersection point.
            if (startX * p2sY == startY * p2sX && startX * p2lY == startY * p2lX && startX * p2lY == startY * p2lX && startX * p2lZ == startZ * p2lX)
            {
                return false;
            }

            // This is the scalar triple product of the three offsets; a non-zero value means the
            // four points are not coplanar. The comparison is exact, so rounding residue also
            // counts as non-coplanar.
            if ((startX * p2sY * p2lZ + p2sX * p2lY * startZ + p2lX * startY * p2sZ) - (p2lX * p2sY * startZ + startX * p2lY * p2sZ + p2sX * startY * p2lZ) != 0)
            {
                return false;
            }

            // The difference of the second line's two ends is v2, so this rejects a direction
            // parallel to v1 in the tested components.
            if ((p2lX - p2sX) * startY == (p2lY - p2sY) * startX && (p2lX - p2sX) * startZ == (p2lZ - p2sZ) * startX)
            {
                return false;
            }

            // The shared denominator is the squared length of the cross product of both
            // directions, so the result does not depend on any projection plane.
            Vector3 n = Vector3.Cross(v1, v2);
            float t = Vector3.Dot(Vector3.Cross(p2 - p1, v2), n) / n.sqrMagnitude;
            // Example: p1 (0,0,0), v1 (1,0,0), p2 (2,-1,0), v2 (0,1,0) give n (0,0,1) and t 2, so
            // result is (2,0,0); t is unbounded, so the point can lie outside p1 to p1 + v1.
            result = p1 + v1 * t;

            return true;
        }

        /// <summary>
        /// 忽略共面检测
        /// </summary>
        /// <param name="p1">P1.</param>
        /// <param name="v1">V1.</param>
        /// <param name="p2">P2.</param>
        /// <param name="v2">V2.</param>
        /// <param name="result">Result.</param>
        public static bool IntersectIgroneCoplanar(Vector3 p1, Vector3 v1, Vector3 p2, Vector3 v2, ref Vector3 result)
        {
            Vector3 ws = p1;
            Vector3 wl = p1 + v1;
            Vector3 ts = p2;
            Vector3 tl = p2 + v2;
            float startX = wl.x - ws.x;
            float startY = wl.y - ws.y;
            float startZ = wl.z - ws.z;
            float p2sX = ts.x - ws.x;
            float p2sY = ts.y - ws.y;
            float p2sZ = ts.z - ws.z;
            float p2lX = tl.x - ws.x;
            float p2lY = tl.y - ws.y;
            float p2lZ = tl.z - ws.z;
            if (startX * p2sY == startY * p2sX && startX * p2lY == startY * p2lX && startX * p2lY == startY * p2lX && startX * p2lZ == startZ * p2lX)
            {
                return false;
            }

            // Without the coplanar test, skew lines pass through, and the result is the point on
            // the first line closest to the second line.
            if ((p2lX - p2sX) * startY == (p2lY - p2sY) * startX && (p2lX - p2sX) * startZ == (p2lZ - p2sZ) * startX)
            {
                return false;
            }

            Vector3 n = Vector3.Cross(v1, v2);
            float t = Vector3.Dot(Vector3.Cross(p2 - p1, v2), n) / n.sqrMagnitude;
            result = p1 + v1 * t;

            return true;
        }
            
        public static bool CalculateCircle(Vector3 p1, Vector3 p2, Vector3 p3, ref Vector3 center, ref float radius)
        {
            // Finds the circumcentre relative to p1; collinear or coincident points make the cross
            // product zero, and the method returns false with center and radius zeroed.
            Vector3 a = p2 - p1;
            Vector3 b = p3 - p1;

            Vector3 crossValue = Vector3.Cross(a, b);

            float denominator = 2f * Vector3.Dot(crossValue, crossValue);

            if(denominator == 0)
            {
                center = Vector3.zero;
                radius = 0;
                return false;
            }

            // Example: p1 (0,0,0), p2 (2,0,0), p3 (0,2,0) give a cross of (0,0,4) and a
            // denominator of 32, so the offset is (32,32,0) / 32 = (1,1,0) and the radius is about
            // 1.41421 scaled by RadiusEpsilon.
            Vector3 result = (((Vector3.Cross(crossValue, a) * b.sqrMagnitude) + (Vector3.Cross(b, crossValue) * a.sqrMagnitude)) / denominator);

            radius = result.magnitude * RadiusEpsilon;

            center = p1 + result; 
            return true;
        }
    }
}
