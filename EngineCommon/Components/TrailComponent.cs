/*
 * Draws a ribbon trail behind the moving transform as a mesh on the required MeshFilter. Each
 * LateUpdate, CaptureTrailSection records a new section at the head of m_Sections (newest first)
 * whenever the position changed and fills interpolated points between recent sections.
 * RebuildTrailMesh then trims the tail through ProcessSection, by age or, in uniformMode, by an
 * accumulated distance budget, and writes two vertices per point into pooled arrays.
 * m_CurrentLifeTime, the age limit for points, eases toward m_TargetLifeTime, which FadeIn and
 * FadeOut set; when it is zero and no sections remain, Stop hides the renderer and raises
 * StopEvent.
 */
using System;
using CoreSystem.Assistant;
using CoreSystem.Basis;
using EngineCommon.Geometry;
using UnityEngine;
using System.Collections.Generic;
using Component = UnityEngine.Component;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/TrailComponent")]
    [RequireComponent(typeof(MeshFilter))]
    public sealed class TrailComponent : ComponentBase
    {
        #region EngineAddKit

        /// <summary>
        /// Always2D centres the ribbon on each point across the movement direction; Always3D
        /// extends it from each point along the transform's up axis; AlwaysUp extends it along
        /// world up.
        /// </summary>
        public enum DirectionType
        {
            Always2D,
            Always3D,
            AlwaysUp
        }

        /// <summary>
        /// One trail point in world space: position, ribbon direction and the realtimeSinceStartup
        /// at which it was captured.
        /// </summary>
        [Serializable]
        internal class SectionInfo
        {
            public Vector3 direction = Vector3.zero;
            public Vector3 point = Vector3.zero;
            public float time = Time.realtimeSinceStartup;
        }

        /// <summary>
        /// A captured point and the interpolated points between it and the next older section,
        /// stored newest first, so walking interp from the end toward index 0 and then info goes
        /// from older to newer.
        /// </summary>
        [Serializable]
        internal class TrailSection
        {
            public SectionInfo info = new SectionInfo();
            public List<SectionInfo> interp = new List<SectionInfo>();
        }

        #endregion

        #region EditerTools

        /// <summary>
        /// Ribbon width: the full span across the point in Always2D, or the extent along the
        /// direction otherwise.
        /// </summary>
        public float length = 1f;
        public bool uniformMode = false;
        /// <summary>
        /// Target lifetime in seconds that FadeIn sets, and in uniformMode the distance trimmed
        /// from the tail per second.
        /// </summary>
        public float lifeFactor = 1f;
        /// <summary>
        /// Spacing for interpolated points, clamped to at least 0.01 when dividing; with three or
        /// more sections a newest segment no longer than this gets no points.
        /// </summary>
        public float minDistance = 0.1f;
        /// <summary>
        /// Caps interpolated points per segment at this value minus one, and sizes the initial pool
        /// in Awake.
        /// </summary>
        public int maxInterpCount = 10;
        public bool sphereInterp = true;
        public DirectionType directionType = DirectionType.Always3D;
        public Color startColor = Color.white;
        /// <summary>
        /// Colours run from startColor at the newest point to endColor at the oldest.
        /// </summary>
        public Color endColor = new Color(1f, 1f, 1f, 0f);

        #endregion

        #region Propertys

        /// <summary>
        /// Capture happens only when the position differs from this; starting at zero, an object
        /// that stays at the origin never captures.
        /// </summary>
        private Vector3 m_LastPosition = Vector3.zero;

        #endregion

        #region SerializeField

        [HideInInspector]
        [SerializeField]
        private Mesh m_TrailMesh = null;

        [HideInInspector]
        [SerializeField]
        private List<TrailSection> m_Sections = new List<TrailSection>();

        #endregion

        #region EngineAddKit

        /// <summary>
        /// In time-based mode, the age in seconds a section may reach before ProcessSection drops
        /// it; zero with no sections is the stopped state LateUpdate checks.
        /// </summary>
        private float m_CurrentLifeTime = 0f;
        private float m_TargetLifeTime = 1f;
        /// <summary>
        /// Lifetime change per second while m_CurrentLifeTime eases toward m_TargetLifeTime.
        /// </summary>
        private float m_TransitionSpeed = 1f;
        /// <summary>
        /// Distance budget for uniformMode: grows by deltaTime times lifeFactor on each frame a
        /// mesh is built and is spent removing tail points; Stop resets it.
        /// </summary>
        private float m_DistanceDelta = 0f;

        #endregion

        #region MeshDataPool

        /// <summary>
        /// Reused mesh arrays that only grow; slots beyond the current point count are filled with
        /// transparent padding.
        /// </summary>
        private Vector3[] m_VerticesPool = null;
        private Vector2[] m_UvsPool = null;
        private Color[] m_ColorsPool = null;
        private int[] m_TrianglesPool = null;

        #endregion

        #region  EngineAddKit

        private DefaultHandler m_onStopEvent;

        public event DefaultHandler StopEvent
        {
            add { m_onStopEvent += value; }
            remove { m_onStopEvent -= value; }
        }

        /// <summary>
        /// Example: lifeFactor 1, current lifetime 0 and fadeinTime 0.2 give a speed of 5 per
        /// second; the lifetime is raised to 0.01 so LateUpdate does not treat the trail as
        /// stopped.
        /// </summary>
        public void FadeIn(float fadeinTime)
        {
            enabled = true;
            m_TargetLifeTime = lifeFactor;

            // A zero fade-in time is matched here and gets speed 1 instead of a division.
            if (Mathf.Approximately(fadeinTime, float.Epsilon)) m_TransitionSpeed = 1f;
            else m_TransitionSpeed = Mathf.Abs(m_TargetLifeTime - m_CurrentLifeTime)/fadeinTime;

            if (m_CurrentLifeTime <= 0.01f) m_CurrentLifeTime = 0.01f;
        }

        /// <summary>
        /// Sets the speed so the current lifetime reaches zero in FadeoutTime, e.g. 1 over 0.2
        /// gives 5 per second; at zero lifetime the previous speed is kept.
        /// </summary>
        public void FadeOut(float FadeoutTime)
        {
            enabled = true;
            m_TargetLifeTime = 0;

            if (m_CurrentLifeTime > 0f) m_TransitionSpeed = m_CurrentLifeTime/FadeoutTime;
        }

        /// <summary>
        /// StopEvent fires only if the renderer was showing, so repeated calls while stopped, as
        /// LateUpdate makes, do not raise it again.
        /// </summary>
        public void Stop()
        {
            if (renderer != null)
            {
                if (renderer.enabled && m_onStopEvent != null) m_onStopEvent();
                renderer.enabled = false;
            }

            m_DistanceDelta = 0f;
            m_CurrentLifeTime = 0f;
            m_Sections.Clear();
        }
        #endregion

        protected override void Awake()
        {
            base.Awake();

            var meshFilter = GetComponent<MeshFilter>();

            m_TrailMesh = new Mesh();
            meshFilter.mesh = m_TrailMesh;

            // The new mesh has no vertices, so the pool starts at maxInterpCount times 10
            // sections, 100 with defaults, which is 200 vertices.
            var nVerticesPoolCount = maxInterpCount * 10;
            if (m_TrailMesh != null) nVerticesPoolCount = Mathf.Max(nVerticesPoolCount, m_TrailMesh.vertexCount / 2);
            BuildTrailMeshDataPool(nVerticesPoolCount);
        }

        protected override void Start()
        {
            base.Start();

            enabled = false;
            enabled = true;
        }

        /// <summary>
        /// Runs after all Update calls so the capture sees this frame's final position; then eases
        /// m_CurrentLifeTime toward the target.
        /// </summary>
        private void LateUpdate()
        {
            if (m_CurrentLifeTime == 0f && m_Sections.Count == 0) Stop();
            else
            {
                CaptureTrailSection();
                RebuildTrailMesh(Time.realtimeSinceStartup);

                // Example: lifetime 1, target 0, speed 5, deltaTime 0.1 gives 0.5 then 0, clamped
                // so it never passes the target.
                if (m_CurrentLifeTime >= m_TargetLifeTime)
                {
                    m_CurrentLifeTime -= Time.deltaTime*m_TransitionSpeed;
                    if (m_CurrentLifeTime <= m_TargetLifeTime) m_CurrentLifeTime = m_TargetLifeTime;
                }
                else if (m_CurrentLifeTime < m_TargetLifeTime)
                {
                    m_CurrentLifeTime += Time.deltaTime*m_TransitionSpeed;
                    if (m_CurrentLifeTime >= m_TargetLifeTime) m_CurrentLifeTime = m_TargetLifeTime;
                }
            }
        }

        private void CaptureTrailSection()
        {
            if (transform.position == m_LastPosition) return;
            m_LastPosition = transform.position;

            var section = new TrailSection();
            section.info.point = transform.position;
            section.info.time = Time.realtimeSinceStartup;
            section.info.direction = directionType == DirectionType.AlwaysUp ? Vector3.up : transform.TransformDirection(Vector3.up);

            m_Sections.Insert(0, section);
            if (m_Sections.Count < 2) return;

            var prevSection = m_Sections[0];
            var secondPrevSection = m_Sections[1];

            // prevSection is the section just inserted and secondPrevSection the one before it.
            // The new direction is the movement direction crossed with transform.forward; if
            // either ribbon edge, from the new point's edge to the older one's, runs opposite to
            // the segment, the new section is removed while m_LastPosition keeps the new position.
            if (directionType == DirectionType.Always2D)
            {
                var direction = secondPrevSection.info.point - prevSection.info.point;
                var forward = transform.forward;
                var curDirection = Vector3.Cross(direction.normalized, forward);

                var curponitA = prevSection.info.point + curDirection*length*0.5f;
                var lastpointA = secondPrevSection.info.point + secondPrevSection.info.direction*length*0.5f;

                var curponitB = prevSection.info.point - curDirection*length*0.5f;
                var lastpointB = secondPrevSection.info.point - secondPrevSection.info.direction*length*0.5f;

                var normalA = (secondPrevSection.info.point - prevSection.info.point).normalized;
                var directionA = (lastpointA - curponitA).normalized;
                var directionB = (lastpointB - curponitB).normalized;

                if (Vector3.Dot(normalA, directionA) < 0 || Vector3.Dot(normalA, directionB) < 0)
                {
                    m_Sections.RemoveAt(0);
                    return;
                }

                prevSection.info.direction = curDirection;
            }

            var _SecondMinDistance = minDistance;
            // The floor keeps interpolation counts finite when minDistance is zero or negative.
            if (_SecondMinDistance <= 0.01f) _SecondMinDistance = 0.01f;

            // With exactly two sections the older one takes the newer one's direction, and the
            // segment is filled by linear interpolation.
            if (m_Sections.Count == 2)
            {
                secondPrevSection.info.direction = prevSection.info.direction;

                var direction = secondPrevSection.info.point - prevSection.info.point;
                // Example: a 0.35 segment with spacing 0.1 gives ceil(3.5) = 4, so 3 points at
                // 0.25, 0.5 and 0.75 from older to newer, inserted so interp[0] is the 0.75 point.
                var interpCount = (int) Mathf.Ceil(direction.magnitude/_SecondMinDistance);
                interpCount = Mathf.Min(interpCount, maxInterpCount);

                prevSection.interp.Clear();
                for (var i = 0; i < interpCount - 1; i++)
                {
                    var lerpValue = (i + 1)/(float) interpCount;
                    var sectionInfo = new SectionInfo();
                    sectionInfo.point = Vector3.Lerp(secondPrevSection.info.point, prevSection.info.point, lerpValue);
                    sectionInfo.direction = directionType == DirectionType.AlwaysUp ? Vector3.up : prevSection.info.direction;
                    sectionInfo.time = prevSection.info.time + (secondPrevSection.info.time - prevSection.info.time)*lerpValue;
                    prevSection.interp.Insert(0, sectionInfo);
                }
            }

            if (m_Sections.Count < 3) return;
            var thirdPrevSection = m_Sections[2];

            var currentDirection = secondPrevSection.info.point - prevSection.info.point;
            var currentMagnitude = currentDirection.magnitude;

            // 距离过近不插值, 防止震动发生
            if (currentMagnitude <= minDistance)
            {
                return;
            }

            // Arc mode: points follow the circle GeometryHelper.CalculateCircle fits through the
            // three newest points, slerping positions offset by the returned normal vector.
            if (sphereInterp)
            {
                // 共面的情况下法线不为零
                var normal = Vector3.zero;
                var radius = 0f;

                // A failed fit or a radius below 0.001 or above 50 adds no points for this
                // segment.
                if (!GeometryHelper.CalculateCircle(thirdPrevSection.info.point, secondPrevSection.info.point, prevSection.info.point, ref normal, ref radius)
                    || radius < 0.001f || radius > 50f)
                {
                    return;
                }

                var _CurrentInterpCount = (int) Mathf.Ceil(currentMagnitude/_SecondMinDistance);
                _CurrentInterpCount = Mathf.Min(_CurrentInterpCount, maxInterpCount);

                for (var i = 0; i < _CurrentInterpCount - 1; i++)
                {
                    var lerpValue = (i + 1)/(float) _CurrentInterpCount;
                    var sectionInfo = new SectionInfo();
                    sectionInfo.point = Vector3.Slerp(secondPrevSection.info.point - normal, prevSection.info.point - normal, lerpValue) + normal;
                    sectionInfo.direction = directionType == DirectionType.AlwaysUp
                        ? Vector3.up
                        : Vector3.Slerp(secondPrevSection.info.direction, prevSection.info.direction, lerpValue);
                    sectionInfo.time = secondPrevSection.info.time + (prevSection.info.time - secondPrevSection.info.time)*lerpValue;
                    prevSection.interp.Insert(0, sectionInfo);
                }

                // Only when the third section arrives and the older segment got no points as it
                // was captured is that segment filled along the same arc.
                if (m_Sections.Count != 3 || secondPrevSection.interp.Count != 0) return;

                var direction = thirdPrevSection.info.point - secondPrevSection.info.point;
                var interpCount = (int) Mathf.Ceil(direction.magnitude/_SecondMinDistance);
                interpCount = Mathf.Min(interpCount, maxInterpCount);

                secondPrevSection.interp.Clear();
                for (var i = 0; i < interpCount - 1; i++)
                {
                    var lerpValue = (i + 1)/(float) interpCount;
                    var sectionInfo = new SectionInfo();
                    sectionInfo.point = Vector3.Slerp(thirdPrevSection.info.point - normal, secondPrevSection.info.point - normal, lerpValue) +
                                        normal;
                    sectionInfo.direction = directionType == DirectionType.AlwaysUp
                        ? Vector3.up
                        : Vector3.Slerp(thirdPrevSection.info.direction, secondPrevSection.info.direction, lerpValue);
                    sectionInfo.time = thirdPrevSection.info.time + (secondPrevSection.info.time - thirdPrevSection.info.time)*lerpValue;
                    secondPrevSection.interp.Insert(0, sectionInfo);
                }
            }
            else
            {
                // Spline mode: a Catmull-Rom curve through the third section, the second and the
                // current position; the first half of its parameter range covers the older
                // segment, the second half the newest.
                var controlPoints = new List<Vector3>();
                controlPoints.Add(thirdPrevSection.info.point);
                controlPoints.Add(secondPrevSection.info.point);
                controlPoints.Add(transform.position);
                var realControlPoints = ControlPointGenerator(controlPoints.ToArray());

                var direction = thirdPrevSection.info.point - secondPrevSection.info.point;
                var interpCount = (int) Mathf.Ceil(direction.magnitude/_SecondMinDistance);
                interpCount = Mathf.Min(interpCount, maxInterpCount);

                // The older segment's points are replaced by points on the new curve, since the
                // curve changes with each new position.
                secondPrevSection.interp.Clear();
                for (var i = 0; i < interpCount - 1; i++)
                {
                    var lerpValue = (i + 1)/(float) interpCount;
                    var sectionInfo = new SectionInfo();
                    sectionInfo.point = Interp(realControlPoints, lerpValue*0.5f);
                    sectionInfo.direction = directionType == DirectionType.AlwaysUp
                        ? Vector3.up
                        : Vector3.Slerp(thirdPrevSection.info.direction, secondPrevSection.info.direction, lerpValue);
                    sectionInfo.time = thirdPrevSection.info.time + (secondPrevSection.info.time - thirdPrevSection.info.time)*lerpValue;
                    secondPrevSection.interp.Insert(0, sectionInfo);
                }

                interpCount = (int) Mathf.Ceil(currentMagnitude/_SecondMinDistance);
                interpCount = Mathf.Min(interpCount, maxInterpCount);

                for (var i = 0; i < interpCount - 1; i++)
                {
                    var lerpValue = (i + 1)/(float) interpCount;
                    var sectionInfo = new SectionInfo();
                    sectionInfo.point = Interp(realControlPoints, lerpValue*0.5f + 0.5f);
                    sectionInfo.direction = directionType == DirectionType.AlwaysUp
                        ? Vector3.up
                        : Vector3.Slerp(secondPrevSection.info.direction, prevSection.info.direction, lerpValue);
                    sectionInfo.time = secondPrevSection.info.time + (prevSection.info.time - secondPrevSection.info.time)*lerpValue;
                    prevSection.interp.Insert(0, sectionInfo);
                }
            }
        }

        /// <summary>
        /// Trims the tail in place. By age: while the oldest section is older than
        /// m_CurrentLifeTime, its interp points go one by one from the oldest end and then the
        /// section, all in the same pass because the section's own time is tested. With a zero
        /// lifetime every section captured before currentTime goes.
        /// </summary>
        private void ProcessSection(float currentTime)
        {
            if (!uniformMode)
            {
                while (m_Sections.Count > 0 && currentTime > m_Sections[m_Sections.Count - 1].info.time + m_CurrentLifeTime)
                {
                    var lastIndex = m_Sections.Count - 1;
                    var prevSection = m_Sections[lastIndex];
                    if (prevSection.interp.Count == 0) m_Sections.RemoveAt(m_Sections.Count - 1);
                    else
                    {
                        lastIndex = prevSection.interp.Count - 1;
                        prevSection.interp.RemoveAt(lastIndex);
                    }
                }
            }
            else
            {
                // Only called after RebuildTrailMesh has seen a non-empty list, so the last index
                // exists.
                var lastSection = m_Sections[m_Sections.Count - 1];
                while (m_DistanceDelta > 0f)
                {
                    lastSection = m_Sections[m_Sections.Count - 1];
                    // Each step measures the gap from the oldest remaining point to the next newer
                    // one and removes the oldest point only if the budget covers the gap; the rest
                    // of the budget carries to the next frame.
                    if (lastSection.interp.Count > 1)
                    {
                        var curSectionInfo = lastSection.interp[lastSection.interp.Count - 1];
                        var prevSectionInfo = lastSection.interp[lastSection.interp.Count - 2];
                        var distance = Vector3.Distance(curSectionInfo.point, prevSectionInfo.point);
                        if (m_DistanceDelta >= distance)
                        {
                            m_DistanceDelta -= distance;
                            lastSection.interp.RemoveAt(lastSection.interp.Count - 1);
                        }
                        else break;
                    }
                    else if (lastSection.interp.Count == 1)
                    {
                        var curSectionInfo = lastSection.info;
                        var prevSectionInfo = lastSection.interp[0];
                        var distance = Vector3.Distance(curSectionInfo.point, prevSectionInfo.point);
                        if (m_DistanceDelta >= distance)
                        {
                            m_DistanceDelta -= distance;
                            lastSection.interp.RemoveAt(0);
                        }
                        else break;
                    }
                    else if (m_Sections.Count > 2 || (m_Sections.Count > 1 && m_TargetLifeTime == 0f))
                    {
                        // A whole section goes only while more than two remain, or more than one
                        // while fading out to zero.
                        var prevSection = m_Sections[m_Sections.Count - 2];
                        if (prevSection.interp.Count > 0)
                        {
                            var distance = Vector3.Distance(lastSection.info.point, prevSection.interp[prevSection.interp.Count - 1].point);
                            if (m_DistanceDelta >= distance)
                            {
                                m_DistanceDelta -= distance;
                                m_Sections.RemoveAt(m_Sections.Count - 1);
                            }
                            else break;
                        }
                        else
                        {
                            var distance = Vector3.Distance(lastSection.info.point, prevSection.info.point);
                            if (m_DistanceDelta >= distance)
                            {
                                m_DistanceDelta -= distance;
                                m_Sections.RemoveAt(m_Sections.Count - 1);
                            }
                            else break;
                        }
                    }
                    else break;
                }
            }
        }

        /// <summary>
        /// Trims, counts the remaining points, then writes two vertices per point from the oldest
        /// at the highest slot downward, pads the lower slots and rebuilds the triangle strip.
        /// </summary>
        private void RebuildTrailMesh(float currentTime)
        {
            if (m_Sections.Count == 0) return;

            ProcessSection(currentTime);

            var nVerticesCount = m_Sections.Count;
            for (var i = 0; i < m_Sections.Count; i++) nVerticesCount += m_Sections[i].interp.Count;

            // A single point cannot form a strip, so the mesh is emptied. If that last point is
            // left while fading out, the trail is stopped.
            if (nVerticesCount <= 1)
            {
                if (nVerticesCount == 1 && m_TargetLifeTime == 0f) Stop();
                m_TrailMesh.Clear();
                return;
            }

            // The budget grows only on frames with at least two points.
            m_DistanceDelta += Time.deltaTime*lifeFactor;

            if (renderer != null) renderer.enabled = true;
            RebuildTrailMeshDataPool(nVerticesCount);

            var vertices = m_VerticesPool;
            var uvs = m_UvsPool;
            var colors = m_ColorsPool;
            var triangles = m_TrianglesPool;

            // Points are stored in world space and converted into this transform's space, where
            // the mesh is drawn.
            var localTransform = transform.worldToLocalMatrix;

            var lastSection = m_Sections[m_Sections.Count - 1];
            var totalLength = 0f;
            var currentTotalLength = 0f;
            var lastPoint = lastSection.interp.Count == 0 ? lastSection.info.point : lastSection.interp[lastSection.interp.Count - 1].point;
            // The total sums squared gaps between consecutive points, from oldest to newest.
            for (var i = m_Sections.Count - 1; i >= 0; i--)
            {
                var section = m_Sections[i];
                for (var j = section.interp.Count - 1; j >= 0; j--)
                {
                    var point = section.interp[j].point;
                    totalLength += (point - lastPoint).sqrMagnitude;
                    lastPoint = point;
                }

                var point2 = section.info.point;
                totalLength += (point2 - lastPoint).sqrMagnitude;
                lastPoint = point2;
            }

            // i2 starts at the pool's pair count and counts down, so the oldest point takes the
            // highest slot and the newest ends lowest among the used slots.
            var i2 = vertices.Length/2;
            lastPoint = lastSection.interp.Count == 0 ? lastSection.info.point : lastSection.interp[lastSection.interp.Count - 1].point;
            for (var i = m_Sections.Count - 1; i >= 0; i--)
            {
                var section = m_Sections[i];
                for (var j = section.interp.Count - 1; j >= 0; j--)
                {
                    var point = section.interp[j].point;
                    currentTotalLength += (point - lastPoint).sqrMagnitude;
                    lastPoint = point;
                    // percentage is 1 minus the running sum over the total: 1 at the oldest point,
                    // whose gap is zero, and 0 at the newest. Example: squared gaps 1 and 3 give
                    // 1, 0.75 and 0.
                    BuildGeometry(vertices, uvs, colors, section.interp[j], currentTime, --i2, 1 - currentTotalLength/totalLength, localTransform);
                }

                var point2 = section.info.point;
                currentTotalLength += (point2 - lastPoint).sqrMagnitude;
                lastPoint = point2;
                BuildGeometry(vertices, uvs, colors, section.info, currentTime, --i2, 1 - currentTotalLength/totalLength, localTransform);
            }

            // Unused slots below the newest point repeat its position with percentage -1, giving
            // transparent zero-area quads.
            while (i2 > 0)
            {
                var sectionInfo = m_Sections[0].info;
                BuildGeometry(vertices, uvs, colors, sectionInfo, currentTime, --i2, -1f, localTransform);
            }

            // Quad i joins vertex pairs i and i+1 as two triangles; the pool holds one quad fewer
            // than it has pairs.
            var nTriangleCount = triangles.Length/6;
            for (var i = nTriangleCount - 1; i >= 0; i--)
            {
                triangles[i*6 + 0] = i*2 + 0;
                triangles[i*6 + 1] = i*2 + 1;
                triangles[i*6 + 2] = i*2 + 2;
                triangles[i*6 + 3] = i*2 + 2;
                triangles[i*6 + 4] = i*2 + 1;
                triangles[i*6 + 5] = i*2 + 3;
            }

            m_TrailMesh.vertices = vertices;
            m_TrailMesh.triangles = triangles;
            m_TrailMesh.colors = colors;
            m_TrailMesh.uv = uvs;
        }

        public void RebuildTrailMeshDataPool(int sectionCount)
        {
            if (BuildTrailMeshDataPool(sectionCount)) DebugHelper.Log("[" + gameObject.name + "] Rebuild trail pool count: " + sectionCount, gameObject);
        }

        /// <summary>
        /// Grows the pools when needed and reports whether it did. Example: 5 sections need 10
        /// vertices and 24 triangle indices; a later need for 16 against a pool of 10 grows it to
        /// max(20, 16) = 20.
        /// </summary>
        public bool BuildTrailMeshDataPool(int sectionCount)
        {
            var nVerticesPoolCount = Math.Max(sectionCount*2, 1);
            if (m_VerticesPool != null)
            {
                if (m_VerticesPool.Length >= nVerticesPoolCount) return false;
                nVerticesPoolCount = Math.Max(m_VerticesPool.Length*2, nVerticesPoolCount);
            }

            m_VerticesPool = new Vector3[nVerticesPoolCount];
            m_UvsPool = new Vector2[nVerticesPoolCount];
            m_ColorsPool = new Color[nVerticesPoolCount];
            m_TrianglesPool = new int[(nVerticesPoolCount - 2)*3];
            return true;
        }

        /// <summary>
        /// Fills vertex pair i: in Always2D the two vertices sit half a length either side of the
        /// point; otherwise one sits on the point and the other along the direction scaled by
        /// length and the transform's lossyScale per axis.
        /// </summary>
        private void BuildGeometry(Vector3[] vertices, Vector2[] uv, Color[] colors, SectionInfo info,
                                   float currentTime, int i, float percentage, Matrix4x4 localTransform)
        {
            if (directionType == DirectionType.Always2D)
            {
                vertices[i*2 + 0] = localTransform.MultiplyPoint(info.point - info.direction*length*0.5f);
                vertices[i*2 + 1] = localTransform.MultiplyPoint(info.point + info.direction*length*0.5f);
            }
            else
            {
                vertices[i*2 + 0] = localTransform.MultiplyPoint(info.point);
                vertices[i*2 + 1] = localTransform.MultiplyPoint(info.point + Vector3.Scale(info.direction, length*transform.lossyScale));
            }

            // A negative percentage marks padding and makes the pair transparent.
            if (percentage < 0)
            {
                uv[i*2 + 0] = new Vector2(0f, 0f);
                uv[i*2 + 1] = new Vector2(0f, 1f);
                colors[i*2 + 0] = Color.clear;
                colors[i*2 + 1] = Color.clear;
            }
            else
            {
                uv[i*2 + 0] = new Vector2(percentage, 0f);
                uv[i*2 + 1] = new Vector2(percentage, 1f);
                var color = Color.Lerp(startColor, endColor, percentage);
                colors[i*2 + 0] = color;
                colors[i*2 + 1] = color;
            }
        }

        /// <summary>
        /// Pads the path with one extrapolated point at each end, so [A, B, C] becomes [2A - B, A,
        /// B, C, 2C - B], giving Interp one curve segment per original gap.
        /// </summary>
        private Vector3[] ControlPointGenerator(Vector3[] path)
        {
            var points = path;

            // Assign spline control points
            Vector3[] splinePoints;
            var extra = 2;
            splinePoints = new Vector3[points.Length + extra];
            Array.Copy(points, 0, splinePoints, 1, points.Length);

            // Extend start and end spline control points
            splinePoints[0] = splinePoints[1] + (splinePoints[1] - splinePoints[2]);
            splinePoints[splinePoints.Length - 1] = splinePoints[splinePoints.Length - 2] +
                                                    (splinePoints[splinePoints.Length - 2] -
                                                     splinePoints[splinePoints.Length - 3]);

            // When the path starts and ends at the same point, the end pads wrap to the
            // neighbouring points so the closed curve stays smooth.
            if (splinePoints[1] == splinePoints[splinePoints.Length - 2])
            {
                var tmpLoopSpline = new Vector3[splinePoints.Length];
                Array.Copy(splinePoints, tmpLoopSpline, splinePoints.Length);
                tmpLoopSpline[0] = tmpLoopSpline[tmpLoopSpline.Length - 3];
                tmpLoopSpline[tmpLoopSpline.Length - 1] = tmpLoopSpline[2];
                splinePoints = new Vector3[tmpLoopSpline.Length];
                Array.Copy(tmpLoopSpline, splinePoints, tmpLoopSpline.Length);
            }

            return splinePoints;
        }

        /// <summary>
        /// Catmull-Rom evaluation: t from 0 to 1 spans all segments. Example: 5 points give 2
        /// segments; t = 0.75 maps to segment 1 at u = 0.5 using points 1 to 4. At u = 0 it returns
        /// b and at u = 1 it returns c.
        /// </summary>
        private Vector3 Interp(Vector3[] pts, float t)
        {
            var numSections = pts.Length - 3;
            // The clamp keeps t = 1 on the last segment with u = 1 instead of indexing past the
            // array.
            var currPt = Mathf.Min(Mathf.FloorToInt(t*numSections), numSections - 1);
            var u = t*numSections - currPt;

            var a = pts[currPt];
            var b = pts[currPt + 1];
            var c = pts[currPt + 2];
            var d = pts[currPt + 3];

            return 0.5f*
                   ((-a + 3f*b - 3f*c + d)*(u*u*u)
                    + (2f*a - 5f*b + 4f*c - d)*(u*u)
                    + (-a + c)*u
                    + 2f*b);
        }
    }
}
