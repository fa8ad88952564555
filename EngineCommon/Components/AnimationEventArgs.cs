/*
 * Copies the layer, unit time and length of a DispatcherEventArgs into an immutable value. It
 * takes the integer value as state only when stage is true (otherwise -1), and reads the animation
 * and blend ids from the collected parameters by keys the caller supplies.
 */
using UnityEngine;
using CoreSystem.Basis;
using EngineCommon.Animatronics;
using EngineCommon.Components;

namespace EngineCommon.Components
{
    public struct AnimationEventArgs
    {
        public readonly int state;
        public readonly float time;
        public readonly AnimationLayer type;
        public readonly float length;
        public readonly int animId;
        public readonly int blendId;

        public AnimationEventArgs(DispatcherEventArgs args, int animIdKey, int blendIdKey, bool stage)
        {
            state = -1;

            type = (AnimationLayer)args.layer;
            time = args.unitTime;
            length = args.length;

            if (stage)
            {
                state = args.value.intValue;
            }

            this.animId = 0;
            this.blendId = 0;

            // Every field is already assigned before this early return, as a struct constructor
            // requires; an empty parameter set leaves both ids at 0, as does a missing key.
            if (args.collectParams.Count == 0) return;

            ParamValue id;
            if (args.collectParams.TryGetValue(animIdKey, out id))
            {
                this.animId = id.intValue;
            }

            ParamValue blendId;
            if (args.collectParams.TryGetValue(blendIdKey, out blendId))
            {
                this.blendId = blendId.intValue;
            }
        }
    }
}
