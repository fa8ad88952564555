/*
 * Parents a GameObject under this object's transform or under a descendant found by name. It
 * instantiates a copy first when the source is inactive in the hierarchy, and moves the source
 * itself otherwise. Awake attaches the serialized attachObject to attachTarget, and Update keeps
 * retrying while nothing has been attached and attachObject is set. Detaching unparents the object
 * and destroys it through CoreUtility.Destroy.
 */
using UnityEngine;
using CoreSystem.Assistant;
using EngineCommon.Assistant;

namespace EngineCommon.Components
{
    [AddComponentMenu("SylaNo/Components/AttachComponent")]
    public sealed class AttachComponent : ComponentBase
    {
        //附加的物体
        [SerializeField]
        private GameObject attachObject = null;

        //附加的目标
        [HideInInspector]
        [SerializeField]
        private Transform attachTarget = null;

        //记录当前是否附着了物体
        private bool m_IsAttached = false;

        #region [operation]
        //添加物件
        public Transform Attach(GameObject attach)
        {
            return ProcessAttachObject(attach, transform);
        }

        //添加填充物体
        public Transform Attach(GameObject attach, string targetName)
        {
            // Returns null without attaching when no descendant has that name.
            Transform target = TransformHelper.FindChild(transform, targetName);

            if (target == null)
                return null;

            return ProcessAttachObject(attach, target);
        }

        //卸载物件
        public bool Dettach(Transform target)
        {
            // Always reports true; the string overload returns false only when the name is not
            // found.
            target.parent = null;

            CoreUtility.Destroy(target.gameObject);
            return true;
        }

        //卸载填充物体
        public bool Dettach(string targetName)
        {
            Transform target = TransformHelper.FindChild(transform, targetName);

            if (target == null)
                return false;

            return Dettach(target);
        }
        #endregion

        #region [event]
        protected override void Awake()
        {
            base.Awake();

            // A null attachTarget falls back to this transform, and a null attachObject returns
            // early without setting m_IsAttached.
            ProcessAttachObject(attachObject, attachTarget);            
        }

        void Update()
        {
            //GameObject has not set initial attach point, dynamical detect catering GameObject
            if (!m_IsAttached && attachObject != null)
            {
                ProcessAttachObject(attachObject, attachTarget);
            }
        }

        protected override void Reset()
        {
        }
        #endregion

        #region [process]
        private Transform ProcessAttachObject(GameObject src, Transform target)
        {
            if (src == null)
                return null;

            if (target == null) 
                target = transform;

            // Set for any non-null source, including calls through the public Attach overloads,
            // which stops the retry in Update.
            m_IsAttached = true;

            GameObject cloneGo = src;
            if(!src.activeInHierarchy)
                cloneGo = (GameObject)Instantiate(src);

            target.AttachChild(cloneGo.transform, true);

            // Transform of the copy when one was made, otherwise of the source itself.
            return cloneGo.transform;
        }
        #endregion
    }
}
