/*
 * Puts a skin on the host by moving a skin object's children under it and copying the skin's
 * components onto it. Setting skinObject, or Start with the serialized m_SkinObject, runs
 * SwitchSkin: it instantiates asset skins, copies ComponentBase components and any collider to the
 * host, notifies `components` before and after, removes the old skin, reparents the new children
 * into m_SrcChildren and destroys the emptied skin object. TakeOffSkin uses m_SrcChildren to
 * remove the skin again.
 */
using System;
using System.Collections.Generic;
using CoreSystem.Assistant;
using EngineCommon.Assistant;
using UnityEngine;
using Object = UnityEngine.Object;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/SkinComponent")]
    public sealed class SkinComponent : ComponentBase
    {
        /// <summary>
        /// Writing runs the full switch; writing null removes the current skin.
        /// </summary>
        public GameObject skinObject
        {
            get { return m_SkinObject; }
            set { SwitchSkin(value); }
        }

        protected override void Start()
        {
            base.Start();

            SwitchSkin(m_SkinObject);
        }

        private void SwitchSkin(GameObject newSkinObject)
        {
            // Assigning the skin that is already on is a no-op; the saved skin, which is not on
            // yet when Start passes it in, is put on.
            if (m_SkinObject == newSkinObject && m_SrcChildren.Count != 0) return;
            if (newSkinObject == null)
            {
                TakeOffSkin();
                return;
            }

            var newSkinObj = newSkinObject;
            // An asset is instantiated so that reparenting its children and destroying it later
            // act on a scene copy; a scene object is used and later destroyed as it is.
            if (CoreUtility.IsAsset(newSkinObj)) newSkinObj = Instantiate(newSkinObj) as GameObject;

            var newComponents = newSkinObj.GetComponents<ComponentBase>();
            for (var i = 0; i < newComponents.Length; i++)
            {
                var newComponent = newComponents[i];
                var oldComponent = gameObject.GetComponent(newComponent.GetType()) as ComponentBase;
                // Missing component types are added first so each skin ComponentBase has a host
                // counterpart to Copy into.
                if (oldComponent == null) oldComponent = gameObject.AddComponent(newComponent.GetType()) as ComponentBase;

                oldComponent.Copy(newComponent);
            }

            if (newSkinObj.collider != null)
            {
                if (gameObject.collider != null) CoreUtility.Destroy(gameObject.collider);

                var colliderType = newSkinObj.collider.GetType();
                var oldCollider = gameObject.AddComponent(colliderType) as Collider;
                ComponentHelper.CloneComponet(newSkinObj.collider, oldCollider);
            }

            // 插入皮肤操作
            for (var i = 0; i < components.Count; i++) components[i].OnPreSkinChanged(newSkinObj);

            // TakeOffSkin clears m_SkinObject, so the new value is stored only after it.
            TakeOffSkin();
            m_SkinObject = newSkinObject;

            // 将新的皮肤的中角色挂接到宿主上
            var bipUtility = newSkinObj.transform;
            // The loop always takes child 0 and relies on AttachChild moving that child out of
            // bipUtility; otherwise childCount would never reach zero.
            while (bipUtility.childCount != 0)
            {
                var child = bipUtility.GetChild(0);
                TransformHelper.SaveLocalTransform(child);
                TransformHelper.AttachChild(transform, child);
                TransformHelper.RevertLocalTransform(child);
                m_SrcChildren.Add(child);
            }

            newComponents = newSkinObj.GetComponents<ComponentBase>();
            for (var i = 0; i < newComponents.Length; i++)
            {
                var newComponent = newComponents[i];
                var oldComponent = gameObject.GetComponent(newComponent.GetType()) as ComponentBase;
                if (oldComponent == null) oldComponent = gameObject.AddComponent(newComponent.GetType()) as ComponentBase;

                oldComponent.Copy(newComponent);
            }

            CoreUtility.Destroy(newSkinObj);

            var renderers = transform.GetComponentsInChildren<SkinnedMeshRenderer>(true);

            // 插入皮肤操作
            for (var i = 0; i < components.Count; i++) components[i].OnPostSkinChanged(renderers);
        }

        private void TakeOffSkin()
        {
            // Immediate destruction removes the old skin before the new children attach in the
            // same call.
            for (var i = 0; i < m_SrcChildren.Count; i++)
                CoreUtility.DestroyImmediate(m_SrcChildren[i].gameObject);
            m_SrcChildren.Clear();

            m_SkinObject = null;
        }

        #region SerializeField

        [SerializeField] private GameObject m_SkinObject;

        #endregion

        #region Memvbers

        /// <summary>
        /// Transforms moved under the host from the current skin; non-empty means a skin is on.
        /// </summary>
        private readonly List<Transform> m_SrcChildren = new List<Transform>();

        #endregion
    }
}
