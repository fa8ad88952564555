/*
 * Value types carrying collision data from CollisionEmitter to CollisionReceiver listeners:
 * contact points with normals, relative velocity, and the event arguments with the emitter group
 * and the hit GameObject.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace EngineCommon.Components
{
    [Serializable]
    public struct ContactPointInfo
    {
        public readonly Vector3 normal;
        public readonly Vector3 point;
        public ContactPointInfo(Vector3 point, Vector3 normal)
        {
            this.point = point;
            this.normal = normal;
        }
    }

    [Serializable]
    public struct CollisionInfo
    {
        public readonly Vector3 velocity;
        /// <summary>
        /// The constructor stores the list reference it is given, so holders of the same
        /// CollisionInfo share one list.
        /// </summary>
        public readonly List<ContactPointInfo> points;
        public CollisionInfo(List<ContactPointInfo> points, Vector3 velocity)
        {
            this.velocity = velocity;
            this.points = points;
        }
    }

    //碰撞所需的数据
    public struct CollisionEventArgs
    {
        public readonly int group;
        public readonly CollisionInfo info;
        public readonly GameObject target;

        /// <summary>
        /// Used for exit and trigger events; info keeps its default, so points is null.
        /// </summary>
        public CollisionEventArgs(int group, GameObject gameObject)
        {
            this.group = group;
            this.target = gameObject;
            this.info = new CollisionInfo();
        }
        public CollisionEventArgs(int group, GameObject gameObject, CollisionInfo info)
        {
            this.info = info;
            this.group = group;
            this.target = gameObject;
        }
    }
}
