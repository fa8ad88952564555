using UnityEngine;
using System;

namespace EngineCommon.Animatronics
{
    /// <summary>
    /// 参数类型
    /// </summary>
    public enum ParamType
    {
        /// <summary>
        /// These values are explicit and skip 2, so stored data depends on them and they must not
        /// be renumbered.
        /// </summary>
        Float = 1,
        Int = 3,
        Bool = 4,
        String = 5,
        ObjectRef = 6,
    }

    /// <summary>
    /// 条件执行方法
    /// </summary>
    public enum ConditionMethod
    {
        /// <summary>
        /// 当参数满足条件
        /// </summary>
        If = 1,
        /// <summary>
        /// 当参数不满足条件
        /// </summary>
        IfNot = 2,
        /// <summary>
        /// 当参数大于等于指定值时
        /// </summary>
        Greater = 3,
        /// <summary>
        /// 当参数小于等于指定值时
        /// </summary>
        Less = 4,
        /// <summary>
        /// 当速度大于0时，状态的播放时间大于等于此值时
        /// </summary>
        ExitTime = 5,
        /// <summary>
        /// 当参数等于指定值时
        /// </summary>
        Equals = 6,
        /// <summary>
        /// 当参数不等于指定值时
        /// </summary>
        NotEqual = 7,
    }

    /// <summary>
    /// 事件发送掩码
    /// 使用位掩码值
    /// </summary>
    public enum EventFilterMask
    {
        /// <summary>
        /// 全部不发送
        /// </summary>
        None = 0,
        /// <summary>
        /// 发送基本事件
        /// </summary>
        Basis = 1,
        /// <summary>
        /// 发送自定义事件
        /// </summary>
        Custom = 2,
        /// <summary>
        /// 发送全部事件
        /// </summary>
        All = 3,
    }

    /// <summary>
    /// 事件发送模式
    /// </summary>
    public enum EventFilterMode
    {
        /// <summary>
        /// Ordered from fewest to most events sent.
        /// </summary>
        None = 0,
        Simple = 1,
        Normal = 2,
        Full = 3,
    }

    /// <summary>
    /// 事件类型
    /// </summary>
    public enum EventMethodType
    {
        /// <summary>
        /// Values start at 0 and are consecutive, so they may be used as indices.
        /// </summary>
        FadeinBegin = 0,
        FadeinEnd = 1,
        FadeoutBegin = 2,
        FadeoutEnd = 3,
        Loop = 4,
        Stage = 5,
    }

    /// <summary>
    /// 状态信息
    /// </summary>
    [Serializable]
    public struct AnimationStateInfo
    {
        /// <summary>
        /// 状态索引
        /// </summary>
        public int stateId;
        /// <summary>
        /// 状态长度
        /// </summary>
        public float length;
        /// <summary>
        /// 播放该状态单位需要的时间
        /// </summary>
        public float unitTime;
        /// <summary>
        /// 是否循环
        /// </summary>
        public bool loop;
    }
}
