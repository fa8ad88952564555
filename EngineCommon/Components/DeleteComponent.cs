/*
 * Runs once, also in edit mode: on Start it destroys every component of deleteType on its
 * GameObject except excludeComponent, then destroys itself.
 */
using CoreSystem.Assistant;
using System;
using UnityEngine;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Helper/DeleteComponent")]
    [ExecuteInEditMode]
    sealed class DeleteComponent : MonoBehaviour
    {
        [HideInInspector]
        public Type deleteType = null;

        [HideInInspector]
        public Component excludeComponent = null;

        void Start()
        {
            // With no deleteType set, only this helper itself is removed.
            if (deleteType != null)
            {
                var components = gameObject.GetComponents(deleteType);
                foreach (var component in components)
                {
                    if (component != excludeComponent)
                        CoreUtility.DestroyImmediate(component);
                }
            }

            CoreUtility.DestroyImmediate(this);
        }
    }
}
