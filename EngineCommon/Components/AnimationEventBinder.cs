/*
 * Receives Unity animation events by method name and forwards them to the AnimationComponent on
 * the same GameObject, after checking the stage index carried in each event's integer parameter;
 * nothing is forwarded until Start has found that component.
 */
using System;

using UnityEngine;

namespace EngineCommon.Components
{
    using CoreSystem.Assistant;

    [AddComponentMenu("SylaNo/Components/AnimationEventBinder")]
    public class AnimationEventBinder : MonoBehaviour
    {
        private void Start()
        {
            m_AnimationComponent = GetComponent<AnimationComponent>();
            if (m_AnimationComponent == null)
            {
                DebugHelper.LogError("Can not retrieve AnimationComponent component.");
            }
        }

        private void TouchStage(AnimationEvent evt)
        {
            // Stage events must carry a positive index; zero or negative ones are logged and
            // dropped.
            if (evt.intParameter <= 0)
            {
                DebugHelper.LogError("Stage index of '" + transform.name + "." + evt.animationState.name
                    + "' event must be greater than 0.");
                return;
            }

            if (m_AnimationComponent != null)
            {
                m_AnimationComponent.TouchStageEvent(evt);
            }
        }

        private void TouchEndStage(AnimationEvent evt)
        {
            // End stage events must carry exactly -1, and both kinds reach the same
            // TouchStageEvent.
            if (evt.intParameter != -1)
            {
                DebugHelper.LogException(new Exception("End stage index of '" + transform.name + "." + evt.animationState.name
                    + "' must be -1."));
                return;
            }

            if (m_AnimationComponent != null)
            {
                m_AnimationComponent.TouchStageEvent(evt);
            }
        }

        /// <summary>
        /// Found in Start; when the GameObject lacks the component it stays null and events are
        /// ignored.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        private AnimationComponent m_AnimationComponent = null;
    }
}
