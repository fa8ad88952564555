/*
 * Teleports the touching object when it enters, stays in or leaves the trigger. Each phase is
 * switched on by its own flag. When a phase has a Transform assigned, it copies that Transform's
 * world position and rotation. Otherwise it uses the phase's stored position and Euler angles. The
 * three handlers differ only in which fields they read.
 */
using UnityEngine;

namespace EngineCommon.Components
{

    [AddComponentMenu("SylaNo/Components/TransportTrigger")]
    public class TransportTrigger : TriggerBehaviour
    {

        #region Member Variable

        public bool enterEnable = false;

        public Transform enterTransform = null;

        /// <summary>
        /// World-space position, used only when enterTransform is null.
        /// </summary>
        public Vector3 enterPosition = Vector3.zero;

        /// <summary>
        /// Euler angles in degrees converted with Quaternion.Euler; for example, (0, 90, 0) turns
        /// the object's forward axis to world +X.
        /// </summary>
        public Vector3 enterRotation = Vector3.zero;

        public bool stayEnable = false;

        public Transform stayTransform = null;

        public Vector3 stayPosition = Vector3.zero;

        public Vector3 stayRotation = Vector3.zero;

        public bool exitEnable = false;

        public Transform exitTransform = null;

        public Vector3 exitPosition = Vector3.zero;

        public Vector3 exitRotation = Vector3.zero;

        #endregion


        #region Logic Member Method

        public override void TouchEnter(GameObject collider)
        {
            if (!enterEnable)
                return;
            if (enterTransform != null)
            {
                // Only position and rotation are copied; scale and parent of the collider stay as
                // they were.
                collider.transform.position = enterTransform.position;
                collider.transform.rotation = enterTransform.rotation;
            }
            else
            {
                collider.transform.position = enterPosition;
                collider.transform.rotation = Quaternion.Euler(enterRotation);
            }
        }

        public override void TouchStay(GameObject collider)
        {
            // Runs on each stay notification, so the object is put back at this pose for as long
            // as those keep arriving.
            if (!stayEnable)
                return;
            if (stayTransform != null)
            {
                collider.transform.position = stayTransform.position;
                collider.transform.rotation = stayTransform.rotation;
            }
            else
            {
                collider.transform.position = stayPosition;
                collider.transform.rotation = Quaternion.Euler(stayRotation);
            }
        }

        public override void TouchExit(GameObject collider)
        {
            if (!exitEnable)
                return;
            if (exitTransform != null)
            {
                collider.transform.position = exitTransform.position;
                collider.transform.rotation = exitTransform.rotation;
            }
            else
            {
                collider.transform.position = exitPosition;
                collider.transform.rotation = Quaternion.Euler(exitRotation);
            }
        }

        #endregion

    }

}
