/*
 * Mutable holder for current and next StateData, the active TransitionData, and two float values.
 */
using UnityEngine;

namespace EngineCommon.Animatronics.Simanim
{
    public class SimanimStateInfo
    {
        public float percentage = 0f;
        public float transiting = 0f;
        public StateData currentState = null;
        public StateData nextState = null;
        public TransitionData transition = null;
    }
}
