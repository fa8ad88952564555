/*
 * Holds an item count and a grow setting for a pooled effect, with growStep using the same
 * encoding as PoolGenerator.growStep.
 */
using UnityEngine;

namespace EngineCommon.Components
{
    using EngineCommon.Basis;

    using CoreSystem.Basis;
    using CoreSystem.Assistant;

    public struct PoolEffectInfo
    {
        public int count;

        public int growStep;

        /// <summary>
        /// Defaults growth to doubling through PoolGrowMode.Multiple.
        /// </summary>
        public PoolEffectInfo(int count)
        {
            this.count = count;
            this.growStep = (int)PoolGrowMode.Multiple;
        }

        public PoolEffectInfo(int count, int growStep)
        {
            this.count = count;
            this.growStep = growStep;
        }

        public PoolEffectInfo(int count, EngineCommon.Basis.PoolGrowMode growMode)
        {
            this.count = count;
            this.growStep = (int)growMode;
        }
    }
}
