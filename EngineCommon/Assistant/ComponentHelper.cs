using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.App;
using CoreSystem.Assistant;

namespace EngineCommon.Assistant
{    
    /// <summary>
    /// Finds components up and down a transform hierarchy and copies collider, rigidbody and joint
    /// settings between objects.
    /// </summary>
    public static class ComponentHelper
    {
        #region Lookup Functions
        /// <summary>
        /// Searches for a component matching the type supplied.
        /// </summary>
        /// <param name='transform'>
        /// The transform you wish to find the component on.
        /// </param>
        /// <param name='type'>
        /// The type of component you want to find.
        /// </param>
        /// <param name='result'>
        /// The result.
        /// </param>
        public static void FindAll(Transform transform, Type type, List<Component> result)
        {
			// A depth of -1 means no depth limit.
			FindAll(transform, type, result, -1);
        }


		/// <summary>
		/// Searches for a component matching the type supplied.
		/// </summary>
		/// <param name='transform'>
		/// The transform you wish to find the component on.
		/// </param>
		/// <param name='type'>
		/// The type of component you want to find.
		/// </param>
		/// <param name='result'>
		/// The result.
		/// </param>
		public static void FindAll(Transform transform, Type type, List<Component> result, int depth)
		{
			// curDepth is shared by reference and tracks the level of the node being searched,
			// so nodes deeper than the depth limit are skipped.
			int curDepth = 0;
			RecursiveFindAll(transform, type, ref result, depth, ref curDepth);
		}


		/// <summary>
		/// Searches for a component matching the type supplied.
		/// </summary>
		/// <param name = 'transform'>
		/// The transform you wish to find the component on.
		/// </param>
		/// <param name = 'type'>
		/// The type of component you want to find.
		/// </param>
		/// <param name = 'depth'>
		/// The deep of the search depth.
		/// </param>
		/// <param name = 'resultList'>
		/// The collection of the search results.
		/// </param>
		private static void RecursiveFindAll(Transform transform, Type type, ref List<Component> resultList, int depth, ref int curDepth)
		{
			if(null == transform)
				return;
			
			if(depth >= 0 && curDepth > depth)
				return;

			// GetComponent returns only the first match per transform, so each node adds at most
			// one entry.
			Component component = transform.GetComponent(type);
			if(null != component)
				resultList.Add(component);

			int ibegin = 0;
			int iend = transform.childCount;
			// Searches depth-first, adding the current node before its children.
			++curDepth;
			for(int i = ibegin; i < iend; ++i)
				RecursiveFindAll(transform.GetChild(i), type, ref resultList, depth, ref curDepth);
			--curDepth;
		}


		/// <summary>
		/// Finds the up.
		/// </summary>
		/// <returns>
		/// The component.
		/// </returns>
		/// <param name='transform'>
		/// the transform base.
		/// </param>
		/// <param name='type'>
		/// The type of component you want to find.
		/// </param>
		public static Component FindUp(Transform transform, Type type)
		{
			return FindUp(transform, type, -1);
		}


        /// <summary>
        /// Finds the up.
        /// </summary>
        /// <returns>
        /// The component.
        /// </returns>
        /// <param name='transform'>
        /// the transform base.
        /// </param>
        /// <param name='type'>
        /// The type of component you want to find.
        /// </param>
        public static Component FindUp(Transform transform, Type type, int depth)
        {
			int curDepth = 0;
            // Walks up the parents, starting at the given transform itself.
            for (Transform trans = transform; null != trans; trans = trans.parent)
            {
                Component coms = trans.GetComponent(type);
                if(null != coms)
                    return coms;

				++curDepth;
				// With depth N, only N transforms are checked, the start included. A depth of 0
				// still checks the start once.
				if(depth != -1 && curDepth >= depth)
					return null;
            }

            return null;
        }


		/// <summary>
		/// Finds the up.
		/// </summary>
		/// <returns>
		/// The component.
		/// </returns>
		/// <param name='transform'>
		/// the transform base.
		/// </param>
		/// <param name='type'>
		/// The type of component you want to find.
		/// must not be null.
		/// </param>
		/// <param name='stopName'>
		/// Stop name.
		/// must not be null or empty.
		/// </param>
		public static Component FindUp(Transform transform, Type type, string stopName)
		{
			for (Transform trans = transform; null != trans; trans = trans.parent)
            {
                Component coms = trans.GetComponent(type);
                if(null != coms)
                    return coms;

				// The node whose name matches is still checked before the search stops, so a
				// component on it can still be returned.
				if(StringHelper.Contains(trans.name, stopName))
					return null;
            }

            return null;
		}


        /// <summary>
        /// Finds the up.
        /// </summary>
        /// <returns>
        /// The component.
        /// </returns>
        /// <param name='transform'>
        /// the transform base.
        /// </param>
        /// <param name='type'>
        /// The type of component you want to find.
        /// </param>
        public static Component FindUpToActor(Transform transform, Type type)
        {
            for (Transform trans = transform; null != trans; trans = trans.parent)
            {
                Component coms = trans.GetComponent(type);
                if(null != coms)
                    return coms;

                // Stops at the first ancestor that has a child named AppInstance.rootBoneName,
                // after checking that ancestor.
                if (TransformHelper.ContainChild(trans, AppInstance.rootBoneName, true))
                    return null;
            }

            return null;
        }


        /// <summary>
        /// Search the supplied component in the child node.
        /// </summary>
        /// <returns>
        /// the result of component.
        /// </returns>
        /// <param name='transform'>
        /// the transform component.
        /// </param>
        /// <param name='type'>
        /// the type of search component.
        /// </param>
        public static Component Find(Transform transform, Type type)
        {
			return Find(transform, type, -1);
        }


		/// <summary>
		/// Search the supplied component in the child node.
		/// </summary>
		/// <returns>
		/// the result of component.
		/// </returns>
		/// <param name='transform'>
		/// the transform component.
		/// </param>
		/// <param name='type'>
		/// the type of search component.
		/// </param>
		public static Component Find(Transform transform, Type type, int depth)
		{
			int curDepth = 0;
            return RecursionFind(transform, type, depth, ref curDepth);
		}


		/// <summary>
		/// Recsursive search the supplied component in the child node.
		/// </summary>
		/// <returns>
		/// the result of component.
		/// </returns>
		/// <param name='transform'>
		/// the transform component.
		/// </param>
		/// <param name='type'>
		/// the type of search component.
		/// </param>
		private static Component RecursionFind(Transform transform, Type type, int depth, ref int curDepth)
        {
            if(null == transform)
                return null;

			if(depth >= 0 && curDepth > depth)
				return null;

            // Returns the first match in depth-first order, parent before children.
            Component com = transform.GetComponent(type);
            if(null != com)
                return com;

            ++curDepth;
            foreach(Transform trans in transform)
            {
                com = RecursionFind(trans, type, depth, ref curDepth);
                if (null != com)
                    return com;
            }
            --curDepth;

            return null;
        }

        #endregion


        #region Clone Functions
        public static bool CloneComponet(Transform src, Transform dest, Type cloneType, bool autoCreate)
        {
            if (null == src || null == dest)
                return false;

            Component srcCom = src.GetComponent(cloneType);
            if (null == srcCom)
                return false;

            Component destCom = dest.GetComponent(cloneType);
            if (null == destCom)
            {
                if (!autoCreate)
                    return false;

                // Adds the component of the source's runtime type, so subclasses are copied
                // exactly.
                destCom = dest.gameObject.AddComponent(srcCom.GetType());
            }

            return CloneComponet(srcCom, destCom);
        }


        /// <summary>
        /// Clones the componet.
        /// </summary>
        /// <returns><c>true</c>, if componet was cloned, <c>false</c> otherwise.</returns>
        /// <param name="src">Source.</param>
        /// <param name="dest">Destination.</param>
        public static bool CloneComponet(Component src, Component dest)
        {
            if (null == src || null == dest)
                return false;

            Type srcType = src.GetType();
            Type destType = dest.GetType();
            // Requires an exact runtime type match; a subclass does not count as its base type.
            if (srcType != destType)
                return false;

            if (srcType == typeof(BoxCollider))
                CloneBoxCollider(src as BoxCollider, dest as BoxCollider);
            else if (srcType == typeof(SphereCollider))
                CloneSphereCollider(src as SphereCollider, dest as SphereCollider);
            else if (srcType == typeof(CapsuleCollider))
                CloneCapsuleCollider(src as CapsuleCollider, dest as CapsuleCollider);
            else if (srcType == typeof(Rigidbody))
                CloneRigidbody(src as Rigidbody, dest as Rigidbody);
            else if (srcType == typeof(CharacterJoint))
                CloneCharacterJoint(src as CharacterJoint, dest as CharacterJoint);
            else
                return false;

            return true;
        }


        /// <summary>
        /// Clones the box collider.
        /// </summary>
        /// <param name="src">Source.</param>
        /// <param name="dest">Destination.</param>
        private static void CloneBoxCollider(BoxCollider src, BoxCollider dest)
        {
            dest.isTrigger = src.isTrigger;
            dest.center = src.center;
            dest.size = src.size;
        }


        /// <summary>
        /// Clones the sphere collider.
        /// </summary>
        /// <param name="src">Source.</param>
        /// <param name="dest">Destination.</param>
        private static void CloneSphereCollider(SphereCollider src, SphereCollider dest)
        {
            dest.isTrigger = src.isTrigger;
            dest.center = src.center;
            dest.radius = src.radius;
        }


        /// <summary>
        /// Clones the capsule collider.
        /// </summary>
        /// <param name="src">Source.</param>
        /// <param name="dest">Destination.</param>
        private static void CloneCapsuleCollider(CapsuleCollider src, CapsuleCollider dest)
        {
            dest.isTrigger = src.isTrigger;
            dest.center = src.center;
            dest.radius = src.radius;
            dest.height = src.height;
            dest.direction = src.direction;
        }


        /// <summary>
        /// Clones the rigidbody.
        /// </summary>
        /// <param name="src">Source.</param>
        /// <param name="dest">Destination.</param>
        private static void CloneRigidbody(Rigidbody src, Rigidbody dest)
        {
            dest.isKinematic = src.isKinematic;
            dest.mass = src.mass;
            dest.drag = src.drag;
            dest.angularDrag = src.angularDrag;
            dest.useGravity = src.useGravity;
            dest.interpolation = src.interpolation;
            dest.collisionDetectionMode = src.collisionDetectionMode;
            dest.constraints = src.constraints;
            dest.angularVelocity = src.angularVelocity;
            dest.centerOfMass = src.centerOfMass;
            dest.detectCollisions = src.detectCollisions;
            dest.freezeRotation = src.freezeRotation;
            dest.inertiaTensor = src.inertiaTensor;
            dest.inertiaTensorRotation = src.inertiaTensorRotation;
            dest.maxAngularVelocity = src.maxAngularVelocity;
            // Also copies the pose and velocity, so the destination jumps to the source's state.
            dest.position = src.position;
            dest.rotation = src.rotation;
            dest.sleepAngularVelocity = src.sleepAngularVelocity;
            dest.sleepVelocity = src.sleepVelocity;
            dest.solverIterationCount = src.solverIterationCount;
            dest.useConeFriction = src.useConeFriction;
            dest.velocity = src.velocity;
        }


        /// <summary>
        /// Clones the character joint.
        /// </summary>
        /// <param name="src">Source.</param>
        /// <param name="dest">Destination.</param>
        private static void CloneCharacterJoint(CharacterJoint src, CharacterJoint dest)
        {
            Rigidbody connectedBody = null;
            if (null != src.connectedBody)
            {
                // The connected body is looked up by name under the destination's own hierarchy,
                // so the joint links to the matching bone on the copy rather than on the source.
                Transform rootT = TransformHelper.FindUpNeighbor(dest.transform, "Bip01", 8);
                if(null != rootT)
                {
                    string childName = src.connectedBody.gameObject.name;
                    Transform childT = TransformHelper.FindChild(rootT, childName);
					if(null != childT)
					{
						connectedBody = childT.GetComponent<Rigidbody>();
					}
                }
            }

            // Set to null when no matching body is found, which detaches the joint.
            dest.connectedBody = connectedBody;
			dest.anchor = src.anchor;
			dest.axis = src.axis;
			dest.swingAxis = src.swingAxis;

            // low twist limit
            SoftJointLimit lowTwistLimit = new SoftJointLimit();
            lowTwistLimit.bounciness = src.lowTwistLimit.bounciness;
            lowTwistLimit.damper = src.lowTwistLimit.damper;
            lowTwistLimit.limit = src.lowTwistLimit.limit;
            lowTwistLimit.spring = src.lowTwistLimit.spring;
            dest.lowTwistLimit = src.lowTwistLimit;

            // high twist limit
            SoftJointLimit highTwistLimit = new SoftJointLimit();
            highTwistLimit.bounciness = src.highTwistLimit.bounciness;
            highTwistLimit.damper = src.highTwistLimit.damper;
            highTwistLimit.limit = src.highTwistLimit.limit;
            highTwistLimit.spring = src.highTwistLimit.spring;
            dest.highTwistLimit = src.highTwistLimit;

            // swing1 limit
            SoftJointLimit sw1Limit = new SoftJointLimit();
            sw1Limit.bounciness = src.swing1Limit.bounciness;
            sw1Limit.damper = src.swing1Limit.damper;
            sw1Limit.limit = src.swing1Limit.limit;
            sw1Limit.spring = src.swing1Limit.spring;
            dest.swing1Limit = src.swing1Limit;

            // swing2 limit
            SoftJointLimit sw2Limit = new SoftJointLimit();
            sw2Limit.bounciness = src.swing2Limit.bounciness;
            sw2Limit.damper = src.swing2Limit.damper;
            sw2Limit.limit = src.swing2Limit.limit;
            sw2Limit.spring = src.swing2Limit.spring;
            dest.swing2Limit = src.swing2Limit;

            // rotation drivers
            JointDrive rotationDrive = new JointDrive();
            rotationDrive.maximumForce = src.rotationDrive.maximumForce;
            rotationDrive.mode = src.rotationDrive.mode;
            rotationDrive.positionDamper = src.rotationDrive.positionDamper;
            rotationDrive.positionSpring = src.rotationDrive.positionSpring;
            // Only this drive uses the rebuilt struct. The limits above assign the source's struct
            // directly.
            dest.rotationDrive = rotationDrive;

            // ther params
            dest.breakForce = src.breakForce;
            dest.breakTorque = src.breakTorque;
            dest.targetAngularVelocity = src.targetAngularVelocity;
            dest.targetRotation = src.targetRotation;
        }
        #endregion


        #region Helper
        public static float ColliderRadius(Collider collider)
        {
            // Returns the largest half-extent of the world-space bounds, so rotated colliders come
            // out larger.
            Vector3 temp = collider.bounds.center - collider.bounds.max;
            return Mathf.Max(new float[]{Mathf.Abs(temp.x), 
                                         Mathf.Abs(temp.y), 
                                         Mathf.Abs(temp.z)});
        }


		public static bool ColliderToSphere(Collider collider, out Vector3 center, out float radius)
		{
			if(collider is CapsuleCollider)
			{
				CapsuleCollider capCollider = collider as CapsuleCollider;
				radius = capCollider.radius;
				center = capCollider.center;
			}
			else if(collider is BoxCollider)
			{
				BoxCollider boxCollider = collider as BoxCollider;
				// Uses half the longest side, not half the diagonal, so box corners stick out past
				// the sphere.
				radius = Mathf.Max(boxCollider.size.x, Mathf.Max(boxCollider.size.y, boxCollider.size.z));
				radius *= 0.5f;
				center = boxCollider.center;
			}
			else if(collider is SphereCollider)
			{
				SphereCollider sphereCollider = collider as SphereCollider;
				radius = sphereCollider.radius;
				center = sphereCollider.center;
			}
			else if(collider is CharacterController)
			{
				CharacterController chactControl = collider as CharacterController;
				radius = chactControl.radius;
				center = chactControl.center;

			}
			else if(collider is WheelCollider)
			{
				WheelCollider wheelCollider = collider as WheelCollider;
				radius = wheelCollider.radius;
				center = wheelCollider.center;
			}
			else if(collider is MeshCollider)
			{
				MeshCollider meshCollider = collider as MeshCollider;
				if(null == meshCollider.sharedMesh)
				{
					radius = 0;
					center = Vector3.zero;
					// Returns false when there is no mesh, leaving radius 0 and center at zero.
					return false;
				}
				
				Vector3 temp = meshCollider.sharedMesh.bounds.size;
				// Half the longest side of the mesh bounds, as the box rule.
				radius = Mathf.Max(temp.x, Mathf.Max(temp.y, temp.z));
				radius *= 0.5f;
				center = meshCollider.sharedMesh.bounds.center;
			}
			else
			{
				radius = 0;
				center = Vector3.zero;
				return false;
			}

			return true;
		}
		#endregion
    }
}
