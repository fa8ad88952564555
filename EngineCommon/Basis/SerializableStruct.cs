using UnityEngine;

#region 集合池定义

namespace EngineCommon.Basis
{
    /// <summary>
    /// 集合池增长模式
    /// </summary>
    public enum PoolGrowMode
    {
        /// <summary>
        /// 停止增长，集合池容量已满时，对象被销毁
        /// </summary>
        Stop = -2,
        /// <summary>
        /// 加法增长，根据设置的增加值进行增长
        /// </summary>
        Add = -1,
        /// <summary>
        /// 乘法增长，每次自动为原来两倍
        /// </summary>
        Multiple = 0,
    }
}

#endregion
#region 实现类型定义

namespace EngineCommon.Components
{
    /// <summary>
    /// 动画实现机制
    /// </summary>
    public enum AnimationImplement
    {
        /// <summary>
        /// 使用 Mecanim 动画系统
        /// </summary>
        Mecanim         = 0, 
        /// <summary>
        /// 使用 Simanim 动画系统
        /// </summary>
        Simanim         = 1,  
    }

    /// <summary>
    /// 动画层次
    /// </summary>
    public enum AnimationLayer
    {
        /// <summary>
        /// These numbers are explicit and used as layer indices.
        /// </summary>
        Base = 0,
        Skill = 1,
        Blend = 2,
    }

    /// <summary>
    /// 碰撞盒类型 
    /// </summary>
    public enum ShapeType
    {
        /// <summary>
        /// 0 means no shape, so a zero-initialised value means no collider.
        /// </summary>
        None        = 0,            // 不存在
        Box         = 1,            // 立方体
        Capsule     = 2,            // 胶囊体
        Sphere      = 3,            // 球体
    }

    /// <summary>
    /// 触发类型
    /// </summary>
    public enum TriggerType
    {
        /// <summary>
        /// Powers of two, so these values can be combined as flags.
        /// </summary>
        None = 0,
        Enter = 1,
        Stay = 2,
        Exit = 4,
    }

    /// <summary>
    /// 胶囊体朝向
    /// </summary>
    public enum CapsuleDirection
    {
        /// <summary>
        /// 0, 1 and 2 follow the X, Y, Z axis order, the same order Unity's
        /// CapsuleCollider.direction uses.
        /// </summary>
        X = 0,		
        Y = 1,	
        Z = 2	
    }
}

#endregion
