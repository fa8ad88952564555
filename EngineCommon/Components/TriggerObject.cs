using UnityEngine;
using System;
using System.Collections.Generic;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using CoreSystem.App;

namespace EngineCommon.Components
{
    /// <summary>
    /// 触发物件模版
    /// </summary>
    [AddComponentMenu("SylaNo/Components/TriggerObject")]
    public class TriggerObject : ComponentBase
	{
        /// <summary>
        /// Copied into every TriggerEventArgs so a handler shared by several areas can tell which
        /// one fired.
        /// </summary>
        public int id = -1;

        /// <summary>
        /// -1 sets every bit, so by default objects on any layer pass the layer test.
        /// </summary>
        public LayerMask layerMask = (LayerMask)(-1);

        public bool onlyMainRole = false;
        public List<GameObject> ignores = new List<GameObject>();
        /// <summary>
        /// When set, only objects that carry a component of this type pass the filter.
        /// </summary>
        public Type customFiter = null;

        //trigger callback message
        public GameObject receiver = null;
        public string methodName = string.Empty;

        public event Param2Handler<TriggerObject, TriggerEventArgs> TriggerEvent;

        #region [enter callback]
        //Called when a other Collider steps in the area (either perfortem Collider or constant trigger Collider)
        //coming frame, within the triggering area there is also a OnTriggerStay call
        //** Notice **: require UnityEngine.Collider component (BoxCollider, SphereCollider etc.)
        //            require the trigger object layer to 'Trigger' layer
        void OnTriggerEnter(Collider collider)
        {
            // Physics can still deliver trigger callbacks to a disabled component, so each
            // callback checks enabled itself.
            if (!enabled)
                return;

            TouchTriggerEnter(collider.gameObject);
        }
        #endregion

        #region [constangly callback]
        //Called every frame for every Collider C within its area the gated GameObject or its child objects has a defined Collider too
        //Called every first frame after OnTriggerEnter this frame
        //** Notice **: require UnityEngine.Collider component (BoxCollider, SphereCollider etc.)
        //            require the trigger object layer to 'Trigger' layer
        void OnTriggerStay(Collider collider)
        {
            if (!enabled)
                return;
            
            TouchTriggerStay(collider.gameObject);
        }
        #endregion

        #region [exit callback]
        //Called if the other Collider has just left the area subtype after OnTriggerStay call which was called last frame
        //** Notice **: require UnityEngine.Collider component (BoxCollider, SphereCollider etc.)
        //            require the trigger object layer to 'Trigger' layer
        void OnTriggerExit(Collider collider)
        {
            if (!enabled)
                return;

            TouchTriggerExit(collider.gameObject);
        }
        #endregion

        #region [event]
        protected override void Awake()
        {
            base.Awake();

            if (collider == null)
                DebugHelper.LogError("TriggerObject required component of type 'MeshCollider' or " +
                                        "'BoxCollider' or 'SphereCollider' or 'CapsuleCollider' or " +
                                        "'RaycastCollider' or 'CharacterController' or 'WheelCollider'");
        }

        protected override void Start()
        {
            base.Start();

            if (gameObject.layer != LayerMask.NameToLayer("Trigger"))
                DebugHelper.LogWarning("Trigger object layer must be 'Trigger' layer.");
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            // Registered only while enabled; OnDisable removes it, so the manager holds just the
            // enabled triggers.
            TriggerManager.Add(this);
        }

        protected override void OnDisable()
        {
            base.OnDisable();

            TriggerManager.Remove(this);
        }
        #endregion

        #region [detecte]
        private bool IsMainRole(GameObject go)
        {
            // With no main role set this returns false, so an onlyMainRole trigger rejects
            // everything until one exists.
            if (AppInstance.mainRole == null)
                return false;

            return AppInstance.mainRole == go;
        }
        #endregion

        #region [touch trigger]
        /// <summary>
        /// Order is filter, then event and message listeners, then every TriggerBehaviour on the
        /// same GameObject.
        /// </summary>
        internal void TouchTriggerEnter(GameObject colliderGo)
        {
            if (!ValidateFilter(colliderGo))
                return;

            TouchTriggerEvent(colliderGo, TriggerType.Enter);

            // Fetched on every call so behaviours added or removed at runtime are picked up; this
            // allocates an array on each call, and Stay runs every frame.
            TriggerBehaviour[] behaviours = GetComponents<TriggerBehaviour>();
            for (int i = 0; i < behaviours.Length; i++)
                behaviours[i].TouchEnter(colliderGo);
        }

        internal void TouchTriggerStay(GameObject colliderGo)
        {
            if (!ValidateFilter(colliderGo))
                return;

            TouchTriggerEvent(colliderGo, TriggerType.Stay);

            TriggerBehaviour[] behaviours = GetComponents<TriggerBehaviour>();
            for (int i = 0; i < behaviours.Length; i++)
                behaviours[i].TouchStay(colliderGo);
        }

        internal void TouchTriggerExit(GameObject colliderGo)
        {
            if (!ValidateFilter(colliderGo))
                return;

            TouchTriggerEvent(colliderGo, TriggerType.Exit);

            TriggerBehaviour[] behaviours = GetComponents<TriggerBehaviour>();
            for (int i = 0; i < behaviours.Length; i++)
                behaviours[i].TouchExit(colliderGo);
        }
        #endregion

        #region [validate filter]
        /// <summary>
        /// Rejects null and the trigger's own object. The layer test checks one bit of the mask:
        /// layer 8 tests bit value 256.
        /// </summary>
        protected virtual bool ValidateFilter(GameObject targetGo)
        {
            if (targetGo == null || targetGo == gameObject) 
                return false;

            if ((layerMask.value & (1 << targetGo.layer)) == 0)
                return false;

            if (customFiter != null && targetGo.GetComponent(customFiter) == null)
                return false;

            if (onlyMainRole && !IsMainRole(targetGo))
                return false;

            // A null ignore list is allowed and simply skips this check.
            if (ignores != null)
            {
                foreach (GameObject ignore in ignores)
                {
                    if (targetGo == ignore)
                        return false;
                }
            }

            return true;
        }
        #endregion

        #region [event dispatch]
        /// <summary>
        /// C# listeners are called before the SendMessage receiver, and each one gets its own args
        /// instance.
        /// </summary>
        protected virtual void TouchTriggerEvent(GameObject collider, TriggerType type)
        {
            if (TriggerEvent != null)
                TriggerEvent(this, new TriggerEventArgs(type, collider, id));

            // An empty methodName turns the message off; DontRequireReceiver means a receiver
            // without that method raises no error.
            if (receiver != null && methodName != string.Empty)
                receiver.SendMessage(methodName, new TriggerEventArgs(type, collider, id), SendMessageOptions.DontRequireReceiver);
        }
        #endregion
    }
}
