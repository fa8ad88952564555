/*
 * Plays timed material effects on the Renderers under the object: an emission pulse, and a fade in
 * or out that uses fadeShader. Each tracked renderer has a RendererInfo holding its original
 * shared material and a working copy. Starting an effect puts the copy on the renderer, and Update
 * counts down and drives one curve-based property on that copy. When the effect finishes, the
 * original material is restored and the optional callback runs. m_RendererKeys and
 * m_RendererValues are parallel lists, kept in step as children are added, removed or reskinned.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;
using CoreSystem.Assistant;

namespace EngineCommon.Components
{
    /// <summary>
    /// 材质效果组件
    /// </summary>
    [AddComponentMenu("SylaNo/Components/MaterialEffectComponent")]
    public sealed class MaterialEffectComponent : ComponentBase
    {
        /// <summary>
        /// None marks an idle entry that Update skips.
        /// </summary>
        private enum EffectType
        {
            None,
            Emission,
            FadeIn,
            FadeOut,
        }

        /// <summary>
        /// Per-renderer effect state. Because this is a struct, each loop copies it out and must
        /// write it back into m_RendererValues for changes to persist.
        /// </summary>
        private struct RendererInfo
        {
            public EffectType type;
            /// <summary>
            /// Seconds left in the current effect; Update counts it down.
            /// </summary>
            public float during;
            /// <summary>
            /// Full length of the effect, used to turn the countdown into a fraction that runs from
            /// 1 to 0.
            /// </summary>
            public float totalTime;
            public Material material;
            public Material lastMaterial;
            public DefaultHandler handler;
            public bool completed;

            public RendererInfo(Material lastMaterial)
            {
                type = EffectType.None;
                during = 0.0f;
                totalTime = 0.0f;
                // The copy is what gets animated, so the original shared material in lastMaterial
                // is not modified.
                material = new Material(lastMaterial);
                this.lastMaterial = lastMaterial;
                completed = false;
                handler = null;
            }
        }

        /// <summary>
        /// 自发光持续持续
        /// </summary>
        public float discolourDuring = 0.3f;

        /// <summary>
        /// 发光颜色
        /// </summary>
        public Color discolourTarget = Color.white;

        /// <summary>
        /// 发光曲线
        /// </summary>
        public AnimationCurve discolourCurve = new AnimationCurve();

        /// <summary>
        /// Fade效果的专用shader
        /// </summary>
        public Shader fadeShader = null;

        /// <summary>
        /// Fadein的持续时间
        /// </summary>
        public float fadeinDuring = 1.0f;

        /// <summary>
        /// Fadein的变化曲线
        /// </summary>
        public AnimationCurve fadeinCurve = new AnimationCurve();

        /// <summary>
        /// Fadeout的持续时间
        /// </summary>
        public float fadeoutDuring = 1.0f;

        /// <summary>
        /// fadeout的变化曲线
        /// </summary>
        public AnimationCurve fadeoutCurve = new AnimationCurve();

        /// <summary>
        /// 自发光
        /// </summary>
        public void Discolour()
        {
            for (int i = 0; i < m_RendererKeys.Count; ++i)
            {
                Renderer renderer = m_RendererKeys[i];
                RendererInfo info = m_RendererValues[i];
                info.type = EffectType.Emission;
                // Emission has no completion callback.
                info.handler = null;
                info.completed = false;
                info.during = discolourDuring;
                info.totalTime = discolourDuring;
                // Restores the original shader in case an earlier fade left fadeShader on the
                // copy.
                info.material.shader = info.lastMaterial.shader;
                // Assigning material puts the working copy on the renderer until Update restores
                // the shared original.
                renderer.material = info.material;
                m_RendererValues[i] = info;
            }
        }

        /// <summary>
        /// 淡入
        /// </summary>
        /// <param name="during">淡入时间</param>
        public void Fadein(float during)
        {
            Fadein(during, null);
        }

        /// <summary>
        /// 淡入
        /// </summary>
        /// <param name="during">淡入时间</param>
        /// <param name="completedHander">淡入回调</param>
        public void Fadein(float during, DefaultHandler completedHander)
        {
            float d = during;
            // A duration of zero or less falls back to fadeinDuring; Fadein(0) with the default
            // setting gives a 1 second fade.
            if (d <= 0.0f)
            {
                d = fadeinDuring;
            }

            for (int i = 0; i < m_RendererKeys.Count; ++i)
            {
                Renderer renderer = m_RendererKeys[i];
                RendererInfo info = m_RendererValues[i];
                info.type = EffectType.FadeIn;
                info.completed = false;
                info.during = d;
                info.totalTime = d;
                // Properties are refreshed from the original before fadeShader is swapped in, so
                // the fade starts from the original's values.
                info.material.CopyPropertiesFromMaterial(info.lastMaterial);
                info.material.shader = fadeShader;
                info.handler = completedHander;
                renderer.material = info.material;
                m_RendererValues[i] = info;
            }
        }

        /// <summary>
        /// 淡出
        /// </summary>
        /// <param name="during">淡出时间</param>
        public void Fadeout(float during)
        {
            Fadeout(during, null);
        }

        /// <summary>
        /// 淡出
        /// </summary>
        /// <param name="during">淡出时间</param>
        /// <param name="completedHander">淡出回调</param>
        public void Fadeout(float during, DefaultHandler completedHander)
        {
            float d = during;
            // Same fallback as Fadein, using fadeoutDuring.
            if (d <= 0.0f)
            {
                d = fadeoutDuring;
            }

            for (int i = 0; i < m_RendererKeys.Count; ++i)
            {
                Renderer renderer = m_RendererKeys[i];
                RendererInfo info = m_RendererValues[i];
                info.type = EffectType.FadeOut;
                info.completed = false;
                info.during = d;
                info.totalTime = d;
                info.material.CopyPropertiesFromMaterial(info.lastMaterial);
                info.material.shader = fadeShader;
                info.handler = completedHander;
                renderer.material = info.material;
                m_RendererValues[i] = info;
            }
        }

        protected override void Awake()
        {
            base.Awake();
            // Inactive children are included, so renderers that become active later are tracked as
            // well.
            MakeRendererInfo(GetComponentsInChildren<Renderer>(true));
        }

        protected override void OnEnable()
        {
            base.OnEnable();

            for (int i = 0; i < m_RendererKeys.Count; ++i)
            {
                RendererInfo info = m_RendererValues[i];
                Renderer renderer = m_RendererKeys[i];
                // Puts the original shared material back in case the object was disabled during an
                // effect.
                if (renderer.sharedMaterial != info.lastMaterial)
                {
                    renderer.sharedMaterial = info.lastMaterial;
                }
                info.completed = false;
                info.type = EffectType.None;
            }
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            // Pending effects are dropped without calling their handlers. Materials stay as they
            // are until OnEnable restores them.
            for (int i = 0; i < m_RendererKeys.Count; ++i)
            {
                RendererInfo info = m_RendererValues[i];
                info.type = EffectType.None;
                info.during = 0.0f;
                info.totalTime = 0.0f;
                info.completed = false;
                info.handler = null;
                m_RendererValues[i] = info;
            }
        }

        private void Update()
        {
            for (int i = 0; i < m_RendererKeys.Count; ++i)
            {
                Renderer renderer = m_RendererKeys[i];
                RendererInfo info = m_RendererValues[i];
                if (info.completed || info.type == EffectType.None)
                {
                    continue;
                }

                // Frame time counts the effect down. Once it reaches zero or below, the effect
                // ends this frame.
                info.during -= Time.deltaTime;
                if (info.during <= 0.0f)
                {
                    info.completed = true;
                    // When the effect completes, the renderer goes back to its original shared
                    // material and the working copy is no longer shown.
                    if (renderer.sharedMaterial != info.lastMaterial)
                    {
                        renderer.sharedMaterial = info.lastMaterial;
                    }
                    if (info.handler != null)
                    {
                        // The callback runs after the original material is back on the renderer.
                        info.handler();
                    }
                    info.type = EffectType.None;
                }
                else
                {
                    // The fraction runs from 1 at the start down to 0, so curves are read with
                    // time reversed. With totalTime 1.0, after 0.25 s the curve is sampled at
                    // 0.75.
                    ApplyRendererInfo(info, info.during / info.totalTime);
                }

                m_RendererValues[i] = info;
            }
        }

        internal override void OnPostSkinChanged(Renderer[] renderers)
        {
            base.OnPostSkinChanged(renderers);
            // MakeRendererInfo skips renderers that are already tracked, so only new ones are
            // added.
            MakeRendererInfo(renderers);
        }

        public override void OnChildAdded(Transform newTransform, bool temporary)
        {
            base.OnChildAdded(newTransform, temporary);
            // Temporary children are not tracked.
            if(temporary == true)
            {
                return;
            }

            MakeRendererInfo(newTransform.GetComponentsInChildren<Renderer>(true));
        }

        public override void OnChildRemoved(Transform delTransform, bool temporary)
        {
            base.OnChildRemoved(delTransform, temporary);
            if (temporary == true)
            {
                return;
            }

            Renderer[] renderers = delTransform.GetComponentsInChildren<Renderer>(true);
            for (int i = 0; i < renderers.Length; ++i)
            {
                Renderer renderer = renderers[i];
                int index = m_RendererKeys.IndexOf(renderer);
                if(index >= 0)
                {
                    // Both lists are cut at the same index to keep them parallel.
                    m_RendererKeys.RemoveAt(index);
                    m_RendererValues.RemoveAt(index);
                }
            }
        }

        private void MakeRendererInfo(Renderer[] renderers)
        {
            for (int i = 0; i < renderers.Length; ++i)
            {
                Renderer renderer = renderers[i];
                // Skipping renderers that are already tracked keeps repeated calls from adding
                // duplicates.
                if (m_RendererKeys.Contains(renderer)) continue;

                // TrailRenderers are never given effects.
                if (renderer is TrailRenderer) continue;

                Material material = renderer.sharedMaterial;
                // Renderers without a shared material are logged and left out.
                if(material == null)
                {
                    DebugHelper.LogWarning(renderer.transform.name + " renderer transform of material is null, it will ignore by material effect component.");
                    continue;
                }

                RendererInfo info = new RendererInfo(material);
                m_RendererKeys.Add(renderer);
                m_RendererValues.Add(info);
            }
        }

        private void ApplyRendererInfo(RendererInfo info, float percentage)
        {
            // info is a copy, but material is a reference, so these property writes reach the
            // working material shown on the renderer.
            if (info.type == EffectType.Emission)
            {
                float cuv = discolourCurve.Evaluate(percentage);
                // The emission colour is discolourTarget scaled by the curve value.
                info.material.SetColor("_EmissionColor", discolourTarget * cuv);
            }
            else if (info.type == EffectType.FadeIn)
            {
                float cuv = fadeinCurve.Evaluate(percentage);
                // Both fades write the _Alpha float of the working copy that now uses fadeShader.
                // They differ only in which curve they sample.
                info.material.SetFloat("_Alpha", cuv);
            }
            else if (info.type == EffectType.FadeOut)
            {
                float cuv = fadeoutCurve.Evaluate(percentage);
                info.material.SetFloat("_Alpha", cuv);
            }
        }

        /// <summary>
        /// The renderer at index i pairs with the RendererInfo at the same index of
        /// m_RendererValues.
        /// </summary>
        private List<Renderer> m_RendererKeys = new List<Renderer>();
        private List<RendererInfo> m_RendererValues = new List<RendererInfo>();
    }
}
