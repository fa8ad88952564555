/*
 * Records an id with a current and start position, a stay flag, and the rendered frame count and
 * real time taken when the value is constructed.
 */
namespace EngineCommon.Basis
{
    using CoreSystem.Basis;
    using UnityEngine;

    public struct PositionInfo
    {
        public int id;
        public Vector3 start;
        public Vector3 current;
        public int frame;
        public bool stay;
        public float time;
        /// <summary>
        /// The shorter constructors chain down, defaulting start to Vector3.zero and stay to false.
        /// </summary>
        public PositionInfo(int id, Vector3 pos) : this(id, pos, Vector3.zero)
        { }

        public PositionInfo(int id, Vector3 pos, Vector3 start) : this(id, pos, start, false)
        { }

        public PositionInfo(int id, Vector3 pos, Vector3 start, bool stay)
        {
            this.id = id;
            this.current = pos;
            this.start = start;
            this.stay = stay;
            // The frame and time are taken at construction, so a default-constructed value leaves
            // both at 0.
            this.frame = Time.renderedFrameCount;
            this.time = Time.realtimeSinceStartup;
        }
    }
}
