/*
 * Keeps the list of CollisionProxy components linked to this object. Proxies add and remove
 * themselves through their collisionObject setter, and AddProxy skips duplicates.
 */
using CoreSystem.Assistant;
using EngineCommon.Assistant;
using System.Collections.Generic;
using UnityEngine;

namespace EngineCommon.Components
{
    //公共碰撞对象
    [AddComponentMenu("SylaNo/Components/CollisionObject")]
    public sealed class CollisionObject : ComponentBase
    {
        [SerializeField]
        private List<CollisionProxy> m_ProxyList = new List<CollisionProxy>();

        public void AddProxy(CollisionProxy proxy)
        {
            if (m_ProxyList.Contains(proxy))
                return;
            m_ProxyList.Add(proxy);
        }
        public void RemoveProxy(CollisionProxy proxy)
        {
            m_ProxyList.Remove(proxy);
        }
    }
}
