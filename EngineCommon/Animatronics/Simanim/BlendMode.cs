namespace EngineCommon.Animatronics.Simanim
{
    /// <summary>
    /// 混合类型
    /// </summary>
    public enum BlendMode
    {
        /// <summary>
        /// 替换。该类型混合方式会根据水平轴和垂直轴的骨骼权重，对控制骨骼进行动画替换。
        /// </summary>
        Override = 0,
        /// <summary>
        /// 叠加。
        /// 该类型混合方式根据水平轴和垂直轴的骨骼权重，对控制骨骼叠加动画。
        /// 骨骼权重越高的轴，其骨骼不受动画状态的叠加影响，骨骼权重越低的轴，其骨骼叠加动画状态的动作。
        /// </summary>
        Additive = 1,
    }
}
