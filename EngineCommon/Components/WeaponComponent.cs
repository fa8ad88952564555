/*
 * Mounts a left and a right weapon transform on hang-point bones found by name under this object,
 * and tells every component in the inherited components list when a weapon is added or removed.
 * Equipping destroys the previous weapon, makes a scene copy of a prefab asset, parents the new
 * weapon, then reapplies the stored trail request and broken state. Trail settings come from
 * trailStateList, indexed by a state number with entry 0 as the fallback. The broken state moves
 * weapons directly under this transform, and mending puts them back on the hang points. Around a
 * skin change, weapons are moved to this transform and then put back on the newly found bones.
 */
using UnityEngine;
using EngineCommon.Assistant;

namespace EngineCommon.Components
{
    /// <summary>
    /// 武器组件
    /// 自定义武器使用左右手位置
    /// </summary>                    
    [AddComponentMenu("SylaNo/Components/WeaponComponent")]
    public sealed class WeaponComponent : ComponentBase
    {
        #region 字段

        /// <summary>
        /// The last requested trail flag for each hand; it is stored even when no trail exists, so
        /// the next equip applies it to the new weapon's trail.
        /// </summary>
        public bool leftTrailEnabled = false;
        public bool rightTrailEnabled = false;
        /// <summary>
        /// Each entry holds left and right trail settings for one state number; entry 0 is the
        /// fallback, and an empty list gets one default entry the first time a trail is configured.
        /// </summary>
        public System.Collections.Generic.List<WeaponsTrailInfo> trailStateList = new System.Collections.Generic.List<WeaponsTrailInfo>(); 

        /// <summary>
        /// Names of the bones that weapons hang from; Awake overwrites whatever was serialized with
        /// fixed names before resolving them.
        /// </summary>
        [SerializeField, HideInInspector]
        private string m_LeftHangPointName = string.Empty;
        [SerializeField, HideInInspector]
        private string m_RightHangPointName = string.Empty;

        /// <summary>
        /// Bones resolved from the names above; while a side's hang point is null, equipping that
        /// side returns false and keeps the current weapon.
        /// </summary>
        [SerializeField, HideInInspector]
        private Transform m_LeftHangPoint = null;
        [SerializeField, HideInInspector]
        private Transform m_RightHangPoint = null;

        /// <summary>
        /// The weapon instances this component owns; each is destroyed when replaced, when set to
        /// null and in OnDestroy.
        /// </summary>
        [SerializeField, HideInInspector]
        private Transform m_LeftWeapon = null;
        [SerializeField, HideInInspector]
        private Transform m_RightWeapon = null;

        /// <summary>
        /// Trail found on the equipped weapon, or null, in which case the trail methods only record
        /// the request.
        /// </summary>
        [SerializeField, HideInInspector]
        private TrailComponent m_LeftTrail = null;
        [SerializeField, HideInInspector]
        private TrailComponent m_RightTrail = null;
        /// <summary>
        /// State number last passed to the trail methods; -1 selects entry 0 of trailStateList.
        /// </summary>
        [SerializeField, HideInInspector]
        private int m_LeftTrailState = -1;
        [SerializeField, HideInInspector]
        private int m_RightTrailState = -1;

        [SerializeField, HideInInspector]
        private bool m_CurrentBroken = false;

        #endregion

        #region 方法

        /// <summary>
        /// Returns true when the weapon is already equipped, removed or swapped in, and false only
        /// when there is no left hang point.
        /// </summary>
        public bool EquipLeftWeapon(Transform weaponTransform)
        {
            // This check comes first so that re-equipping the same instance does not destroy it; a
            // stored prefab copy never equals the prefab, so passing the prefab again makes a
            // fresh copy.
            if (weaponTransform == m_LeftWeapon)
            {
                return true;
            }

            if (m_LeftHangPoint == null)
            {
                return false;
            }

            // Components are told about the removal before the old weapon is destroyed, while its
            // transform is still valid.
            if (m_LeftWeapon != null)
            {
                for (int i = 0; i < components.Count; i++)
                {
                    components[i].OnChildRemoved(m_LeftWeapon, false);
                }

                CoreSystem.Assistant.CoreUtility.Destroy(m_LeftWeapon);
                m_LeftWeapon = null;
            }

            m_LeftWeapon = weaponTransform;
            // Passing null stops here with the old weapon destroyed and no weapon equipped.
            if (weaponTransform == null)
            {
                return true;
            }

            // A prefab asset is copied into the scene and the copy is what gets stored, parented
            // and later destroyed; the caller's asset is left untouched.
            if (CoreSystem.Assistant.CoreUtility.IsAsset(m_LeftWeapon))
            {
                m_LeftWeapon = Instantiate(m_LeftWeapon) as Transform;
            }

            TransformHelper.AttachChild(m_LeftHangPoint, m_LeftWeapon, true);
            TransformHelper.NormalizeTransform(m_LeftWeapon);

            for (int i = 0; i < components.Count; i++)
            {
                components[i].OnChildAdded(m_LeftWeapon, false);
            }

            // The trail is looked up again on every equip, so an earlier weapon's trail is
            // replaced.
            m_LeftTrail = ComponentHelper.Find(m_LeftWeapon, typeof(TrailComponent)) as TrailComponent;

            // Reapplies the stored flag and state, so a trail request made before this weapon
            // existed takes effect now.
            EnableLeftTrail(leftTrailEnabled, m_LeftTrailState);

            // A weapon equipped while broken is moved straight back under this transform.
            if (m_CurrentBroken)
            {
                BrakeWeapon();
            }

            return true;
        }

        /// <summary>
        /// Mirrors EquipLeftWeapon for the right hand, with its own hang point, trail and trail
        /// state.
        /// </summary>
        public bool EquipRightWeapon(Transform weaponTransform)
        {
            if (weaponTransform == m_RightWeapon)
            {
                return true;
            }

            if (m_RightHangPoint == null)
            {
                return false;
            }

            if (m_RightWeapon != null)
            {
                for (int i = 0; i < components.Count; i++)
                {
                    components[i].OnChildRemoved(m_RightWeapon, false);
                }

                CoreSystem.Assistant.CoreUtility.Destroy(m_RightWeapon);
                m_RightWeapon = null;
            }

            m_RightWeapon = weaponTransform;
            if (weaponTransform == null)
            {
                return true;
            }

            if (CoreSystem.Assistant.CoreUtility.IsAsset(m_RightWeapon))
            {
                m_RightWeapon = Instantiate(m_RightWeapon) as Transform;
            }

            TransformHelper.AttachChild(m_RightHangPoint, m_RightWeapon, true);
            TransformHelper.NormalizeTransform(m_RightWeapon);

            for (int i = 0; i < components.Count; i++)
            {
                components[i].OnChildAdded(m_RightWeapon, false);
            }

            m_RightTrail = ComponentHelper.Find(m_RightWeapon, typeof(TrailComponent)) as TrailComponent;

            EnableRightTrail(rightTrailEnabled, m_RightTrailState);

            if (m_CurrentBroken)
            {
                BrakeWeapon();
            }

            return true;
        }

        /// <summary>
        /// Resets the state to -1, so entry 0 of trailStateList is used.
        /// </summary>
        public void EnableLeftTrail(bool isEnable)
        {
            this.EnableLeftTrail(isEnable, -1);
        }

        public void EnableLeftTrail(bool isEnable, int state)
        {
            // The flag and state are stored before the null check so a later equip can reapply
            // them.
            leftTrailEnabled = isEnable;
            m_LeftTrailState = state;
            if (m_LeftTrail == null)
                return;
            if (this.trailStateList.Count == 0)
            {
                this.trailStateList.Add(new WeaponsTrailInfo());
            }
            WeaponTrailInfo wi = null;
            // With three entries, state 2 picks entry 2, while state -1 or state 5 picks entry 0.
            if (state == -1 || state >= trailStateList.Count)
            {
                wi = this.trailStateList[0].left;
            }
            else
            {
                wi = this.trailStateList[state].left;
            }

            // Disabling fades out over the chosen entry's fadeout time; enabling copies that
            // entry's length, life factor, threshold and colours into the trail before fading in.
            if (!isEnable)
            {
                m_LeftTrail.FadeOut(wi.fadeoutTime);
            }
            else
            {
                m_LeftTrail.length = wi.length;
                m_LeftTrail.lifeFactor = wi.lifeFactor;
                m_LeftTrail.minDistance = wi.threshold;
                m_LeftTrail.startColor = wi.startColor;
                m_LeftTrail.endColor = wi.endColor;

                m_LeftTrail.directionType = TrailComponent.DirectionType.Always3D;
                m_LeftTrail.FadeIn(wi.fadeinTime);
            }
        }

        public void EnableRightTrail(bool isEnable)
        {
            this.EnableRightTrail(isEnable, -1);
        }

        /// <summary>
        /// Right-hand counterpart of EnableLeftTrail, reading the right half of each trailStateList
        /// entry.
        /// </summary>
        public void EnableRightTrail(bool isEnable, int state)
        {
            rightTrailEnabled = isEnable;
            m_RightTrailState = state;
            if (m_RightTrail == null)
                return;

            if (this.trailStateList.Count == 0)
            {
                this.trailStateList.Add(new WeaponsTrailInfo());
            }

            WeaponTrailInfo wi = null;
            if (state == -1 || state >= trailStateList.Count)
            {
                wi = this.trailStateList[0].right;
            }
            else
            {
                wi = this.trailStateList[state].right;
            }

            if (!isEnable)
            {
                m_RightTrail.FadeOut(wi.fadeoutTime);
            }
            else
            {
                m_RightTrail.length = wi.length;
                m_RightTrail.lifeFactor = wi.lifeFactor;
                m_RightTrail.minDistance = wi.threshold;
                m_RightTrail.startColor = wi.startColor;
                m_RightTrail.endColor = wi.endColor;
                m_RightTrail.directionType = TrailComponent.DirectionType.Always3D;
                m_RightTrail.FadeIn(wi.fadeinTime);
            }
        }

        #endregion

        #region 属性

        /// <summary>
        /// The setter goes through EquipLeftWeapon, so assigning a weapon while the hang point is
        /// missing changes nothing and gives no sign.
        /// </summary>
        public Transform leftWeapon
        {
            get
            {
                return m_LeftWeapon;
            }

            set
            {
                EquipLeftWeapon(value);
            }
        }

        public Transform rightWeapon
        {
            get
            {
                return m_RightWeapon;
            }

            set
            {
                EquipRightWeapon(value);
            }
        }

        /// <summary>
        /// Setting a name resolves the bone again and moves the current weapon onto it; if no bone
        /// has that name, the weapon is left with no parent.
        /// </summary>
        public string leftHandingPointName
        {
            get
            {
                return m_LeftHangPointName;
            }

            set
            {
                m_LeftHangPointName = value;
                m_LeftHangPoint = TransformHelper.FindChild(transform, m_LeftHangPointName);

                OnLeftHandingPointNameChanged();
            }
        }

        public string rightHandingPointName
        {
            get
            {
                return m_RightHangPointName;
            }

            set
            {
                m_RightHangPointName = value;
                m_RightHangPoint = TransformHelper.FindChild(transform, m_RightHangPointName);

                OnRightHandingPointNameChanged();
            }
        }

        /// <summary>
        /// The broken state is stored after calling MendWeapon, since it reads the old value to
        /// decide whether to act.
        /// </summary>
        public bool Broken
        {
            get
            {
                return m_CurrentBroken;
            }

            // Setting true again only reparents the weapons under this transform once more.
            set
            {
                if (value)
                {
                    BrakeWeapon();
                }
                else
                {
                    MendWeapon();
                }

                m_CurrentBroken = value;
            }
        }

        #endregion

        #region 重载方法

        /// <summary>
        /// The fixed bone names replace any names set before Awake, and the hang points are
        /// resolved from them.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();

            m_LeftHangPointName = "Bone L Weapen";
            m_RightHangPointName = "Bone R Weapen";

            m_LeftHangPoint = TransformHelper.FindChild(transform, m_LeftHangPointName);
            m_RightHangPoint = TransformHelper.FindChild(transform, m_RightHangPointName);
        }

        /// <summary>
        /// Weapons are destroyed here because this component owns them, even when they are not its
        /// children.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            if (m_LeftWeapon != null)
            {
                CoreSystem.Assistant.CoreUtility.Destroy(m_LeftWeapon);
                m_LeftWeapon = null;
            }

            if (m_RightWeapon != null)
            {
                CoreSystem.Assistant.CoreUtility.Destroy(m_RightWeapon);
                m_RightWeapon = null;
            }
        }

        #endregion

        #region 辅助方法

        /// <summary>
        /// Detaches the weapon to the scene root, then re-attaches it if a hang point was found;
        /// MendWeapon uses it to put weapons back on their bones.
        /// </summary>
        private void OnLeftHandingPointNameChanged()
        {
            if (m_LeftWeapon == null)
            {
                return;
            }

            m_LeftWeapon.parent = null;

            if (m_LeftHangPoint != null)
            {
                TransformHelper.AttachChild(m_LeftHangPoint, m_LeftWeapon, true);
                TransformHelper.NormalizeTransform(m_LeftWeapon);
            }
        }

        private void OnRightHandingPointNameChanged()
        {
            if (m_RightWeapon == null)
            {
                return;
            }

            m_RightWeapon.parent = null;

            if (m_RightHangPoint != null)
            {
                TransformHelper.AttachChild(m_RightHangPoint, m_RightWeapon, true);
                TransformHelper.NormalizeTransform(m_RightWeapon);
            }
        }

        /// <summary>
        /// Parents both weapons directly under this transform so they stop following the hand
        /// bones; it does not set m_CurrentBroken, which callers handle.
        /// </summary>
        private void BrakeWeapon()
        {
            if (m_LeftWeapon != null)
            {
                m_LeftWeapon.parent = transform;
            }

            if (m_RightWeapon != null)
            {
                m_RightWeapon.parent = transform;
            }
        }

        /// <summary>
        /// Does nothing unless the stored flag is still true, which is why Broken calls it before
        /// saving the new value.
        /// </summary>
        private void MendWeapon()
        {
            if (!m_CurrentBroken)
            {
                return;
            }

            OnLeftHandingPointNameChanged();
            OnRightHandingPointNameChanged();
        }

        #endregion

        #region 皮肤相关

        #region 皮肤接口

        /// <summary>
        /// Moves the weapons off the hang-point bones onto this transform before the skin object
        /// changes; OnPostSkinChanged then looks the bones up again by name.
        /// </summary>
        internal override void OnPreSkinChanged(GameObject newSkinObject)
        {
            base.OnPreSkinChanged(newSkinObject);

            if (m_LeftWeapon != null)
            {
                TransformHelper.AttachChild(transform, m_LeftWeapon);
            }

            if (m_RightWeapon != null)
            {
                TransformHelper.AttachChild(transform, m_RightWeapon);
            }
        }

        internal override void OnPostSkinChanged(Renderer[] renderers)
        {
            base.OnPostSkinChanged(renderers);

            // Hang points are resolved from the stored names because the skin change can replace
            // the bones.
            m_LeftHangPoint = TransformHelper.FindChild(transform, m_LeftHangPointName);
            m_RightHangPoint = TransformHelper.FindChild(transform, m_RightHangPointName);

            if (m_LeftHangPoint != null && m_LeftWeapon != null)
            {
                TransformHelper.AttachChild(m_LeftHangPoint, m_LeftWeapon, true);
                TransformHelper.NormalizeTransform(m_LeftWeapon);
            }

            if (m_RightHangPoint != null && m_RightWeapon != null)
            {
                TransformHelper.AttachChild(m_RightHangPoint, m_RightWeapon, true);
                TransformHelper.NormalizeTransform(m_RightWeapon);
            }

            // Broken state is applied last so that weapons in a broken state end up under this
            // transform rather than on the new bones.
            if (m_CurrentBroken)
            {
                BrakeWeapon();
            }
        }

        #endregion

        #endregion
    }
}
