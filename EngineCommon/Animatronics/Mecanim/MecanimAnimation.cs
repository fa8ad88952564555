/*
 * Drives a Unity Animator as an AnimationBase backend. Initialize validates the avatar and
 * controller, attaches or reuses an Animator on the target and seeds one transition flag per
 * layer. Once initialized, Update sets each layer's weight and LateUpdate copies the current and
 * next state of each layer into the base-class state arrays, raising begin or end transition
 * events when a layer's transition flag flips. Parameter getters and setters, like Update and
 * LateUpdate, do nothing while the object is not initialized, and Shutdown clears that flag before
 * destroying the Animator.
 */
namespace EngineCommon.Animatronics.Mecanim
{
    using UnityEngine;
    using System.Collections.Generic;
    using CoreSystem.Assistant;
    using System.Reflection;
    using CoreSystem.Basis;
    using System;
    /// <summary>
    /// mecanim animation
    /// </summary>
    [System.Serializable]
    public class MecanimAnimation : AnimationBase
    {
        /// <summary>
        /// Serialized with the object but hidden in the Inspector; it is assigned by Initialize and
        /// replaced by Reset.
        /// </summary>
        [SerializeField]
        [HideInInspector]
        protected Animator animator = null;
        /// <summary>
        /// Per layer, whether that layer was in a transition at the end of the previous LateUpdate;
        /// LateUpdate compares against it to detect when a transition starts or ends.
        /// </summary>
        protected Map<int, bool> m_LastIsInInTransition = new Map<int, bool>();

        #region implement animation base function.
        /// <summary>
        /// Checks run in order: base initialization, then null avatar, null controller, and finally
        /// the actual types, so a null value logs the "must set" message rather than the type
        /// message.
        /// </summary>
        public override bool Initialize(GameObject target, object controller, object avatar)
        {
            if (!base.Initialize(target, controller, avatar))
                return false;
            if (avatar == null)
            {
                DebugHelper.LogError("You must set the animator avatar.");
                return false;
            }
            if (controller == null)
            {
                DebugHelper.LogError("You must set the animator controller.");
                return false;
            }
            Avatar anim_avatar = avatar as Avatar;
            if (anim_avatar == null)
            {
                DebugHelper.LogError("Animator avatar type must be Avatar type.");
                return false;
            }
            RuntimeAnimatorController runtime_controller = controller as RuntimeAnimatorController;
            if (runtime_controller == null)
            {
                DebugHelper.LogError("Animator controller type must be RuntimeAnimatorController type.");
                return false;
            }
            // An Animator already on the target is reused; one is added only if none exists.
            animator = target.GetComponent<Animator>();
            if (animator == null)
            {
                animator = target.AddComponent<Animator>();
            }
            animator.enabled = true;
            animator.avatar = anim_avatar;
            animator.runtimeAnimatorController = runtime_controller;
            animator.updateMode = AnimatorUpdateMode.AnimatePhysics;
            animator.applyRootMotion = false;
            // 初始化状态
            int layer_count = GetLayerCount();
            // Every layer starts as not in transition, so a layer already transitioning on the
            // first LateUpdate raises a begin event.
            for (int i = 0; i < layer_count; ++i)
            {
                m_LastIsInInTransition.Add(i, false);
            }
            m_IsInit = true;
            return true;
        }

        public override bool Shutdown()
        {
            // Cleared before the Animator is destroyed so Update, LateUpdate and the parameter
            // accessors return early from now on.
            m_IsInit = false;
            CoreUtility.Destroy(animator);
            animator = null;
            return true;
        }

        /// <summary>
        /// A layer whose current state has zero length gets weight 0, and any other layer gets
        /// weight 1; for example, a layer sitting in a state with length 0 is muted until it enters
        /// a state with length 2.5.
        /// </summary>
        public override void Update()
        {
            if (!IsInit())
                return;
            for (int i = 0; i < animator.layerCount; ++i)
            {
                if (animator.GetCurrentAnimatorStateInfo(i).length == 0)
                {
                    animator.SetLayerWeight(i, 0.0f);
                }
                else
                {
                    animator.SetLayerWeight(i, 1.0f);
                }
            }
        }

        public override void LateUpdate()
        {
            if (!IsInit())
                return;
            int layer_count = GetLayerCount();
            for (int i = 0; i < layer_count; ++i)
            {
                // get current state
                AnimationStateInfo current_info = m_CurrentStateInfo[i];
                AnimatorStateInfo anim_info = animator.GetCurrentAnimatorStateInfo(i);
                current_info.stateId = anim_info.nameHash;
                current_info.length = anim_info.length;
                current_info.loop = anim_info.loop;
                current_info.unitTime = anim_info.normalizedTime;
                m_CurrentStateInfo[i] = current_info;

                // get next state
                AnimationStateInfo next_info = m_NextStateInfo[i];
                AnimatorStateInfo next_anim_info = animator.GetNextAnimatorStateInfo(i);
                next_info.stateId = next_anim_info.nameHash;
                next_info.length = next_anim_info.length;
                next_info.loop = next_anim_info.loop;
                next_info.unitTime = next_anim_info.normalizedTime;
                m_NextStateInfo[i] = next_info;

                // raise transition begin and transition end event.
                bool is_inTransbreak = m_LastIsInInTransition[i];
                bool is_inTrans = IsInTransition(i);
                if (is_inTransbreak != is_inTrans)
                {
                    if (is_inTrans)
                    {
                        TouchBeginTransition(new AnimEventArgs(true, i, current_info.stateId, next_info.stateId));
                    }
                    else
                    {
                        TouchEndTransition(new AnimEventArgs(false, i, current_info.stateId, next_info.stateId));
                    }
                }
                m_LastIsInInTransition[i] = is_inTrans;
            }
        }

        public override void Reset(int layer, List<int> keepParams)
        {
            // backup and reset
            Avatar avatar = animator.avatar;
            bool enable = animator.enabled;
            AnimatorUpdateMode mode = animator.updateMode;
            bool applyRoot = animator.applyRootMotion;
            RuntimeAnimatorController controller = animator.runtimeAnimatorController;
            CoreUtility.Destroy(animator);
            animator = gameObject.AddComponent<Animator>();
            animator.avatar = avatar;
            animator.updateMode = mode;
            animator.applyRootMotion = applyRoot;
            animator.runtimeAnimatorController = controller;
            animator.enabled = enable;

            // update.
            MethodInfo info = animator.GetType().GetMethod("Update", BindingFlags.NonPublic | BindingFlags.Instance);
            if (info == null)
            {
                DebugHelper.LogError("Can not get animator.update method");
                return;
            }
            info.Invoke(animator, new object[] { 0.0f });
        }

        public override bool IsInTransition(int layer)
        {
            return animator.IsInTransition(layer);
        }

        public override int GetLayerCount()
        {
            return animator.layerCount;
        }

        public override int StringToHash(string name)
        {
            return Animator.StringToHash(name);
        }

        /// <summary>
        /// Returns true only while the layer is transitioning and the given clip is the clip in the
        /// current state whose name hashes to the current state's name hash. For example, state
        /// "Run" playing clip "Run" matches that clip, but a clip with any other name never
        /// matches.
        /// </summary>
        public override bool IsTransitionSrc(int layer, AnimationClip clip)
        {
            if (!animator.IsInTransition(layer))
                return false;
            AnimationInfo[] infos = animator.GetCurrentAnimationClipState(layer);
            AnimatorStateInfo current_info = animator.GetCurrentAnimatorStateInfo(layer);
            for (int i = 0; i < infos.Length; ++i)
            {
                AnimationClip c = infos[i].clip;
                int hash = StringToHash(c.name);
                if (hash == current_info.nameHash)
                {
                    return clip == c;
                }
            }
            return false;
        }
        #endregion

        internal override void OnAnimationSetChanged(AnimationClip[] clips)
        {
            // Before initialization, nothing in the animation state needs updating.
            if (!IsInit())
            {
                // 成员变量初始化成功之前，不需要设置动画状态，
                return;
            }
            // Once initialized, a NotImplementedException is logged rather than thrown.
            CoreSystem.Assistant.DebugHelper.LogException(new NotImplementedException());
        }

        #region varaible operator
        public override void SetFloat(int id, float val)
        {
            if (IsInit())
            {
                animator.SetFloat(id, val);
            }
            else
            {
                DebugHelper.LogWarning("Mecanim not initialize, can not set value.");
            }
        }

        /// <summary>
        /// While not initialized, the getters log a warning and return 0, false or 0.0f instead of
        /// reading the Animator.
        /// </summary>
        public override float GetFloat(int id)
        {
            if (!IsInit())
            {
                DebugHelper.LogWarning("Mecanim not initialize, can not get value.");
                return 0.0f;
            }
            return animator.GetFloat(id);
        }

        public override void SetBool(int id, bool val)
        {
            if (IsInit())
            {
                animator.SetBool(id, val);
            }
            else
            {
                DebugHelper.LogWarning("Mecanim not initialize, can not set value.");
            }
        }

        public override bool GetBool(int id)
        {
            if (!IsInit())
            {
                DebugHelper.LogWarning("Mecanim not initialize, can not get value.");
                return false;
            }
            return animator.GetBool(id);
        }

        public override void SetInteger(int id, int val)
        {
            if (IsInit())
            {
                animator.SetInteger(id, val);
            }
            else
            {
                DebugHelper.LogWarning("Mecanim not initialize, can not set value.");
            }
        }

        public override int GetInteger(int id)
        {
            if (!IsInit())
            {
                DebugHelper.LogWarning("Mecanim not initialize, can not get value.");
                return 0;
            }
            return animator.GetInteger(id);
        }
        #endregion
    }
}
