/*
 * Hands out increasing nonzero ints; once the counter has wrapped past zero, each new id is also
 * checked against a pool of ids issued since the wrap, and Collect frees one for reuse.
 */
using System;
using System.Collections.Generic;

namespace CoreSystem.Basis
{
    /// <summary>
    /// 自动获取一个全局唯一Id数字
    /// </summary>
    public class UniqueId
    {
        protected List<int> m_IdPool = new List<int>();     // 已分配Id池
        protected int m_currentId = 0;                      // 当前Id
        protected int m_LoopIndex = 0;                      // 已经循环次数

        /// <summary>
        /// 生成一个新的唯一id
        /// </summary>
        /// <returns></returns>
        public virtual int Generate()
        {
            // Ids issued before the first wrap are never entered in the pool, so Collect returns
            // false for them.
            if (m_LoopIndex == 0)
            {
                m_currentId = GenerateImpl();
            }
            else
            {
                int newId;
                List<int> idPool;
                do
                {
                    idPool = m_IdPool;
                    m_currentId = newId = GenerateImpl();
                }
                while (idPool.Contains(newId));
                m_IdPool.Add(m_currentId);
            }
			
            return m_currentId;
        }
		
        /// <summary>
        /// 回收一个已经分配的id
        /// </summary>
        /// <param name="id"></param>
        public virtual bool Collect(int id)
        {
            return m_IdPool.Remove(id);
        }

        /// <summary>
        /// ID数值实际运算
        /// </summary>
        /// <returns></returns>
        protected virtual int GenerateImpl()
        {
            m_currentId++;
            // In the default unchecked context the counter overflows from int.MaxValue to
            // int.MinValue and climbs through the negatives; 0 is skipped and marks one full loop.
            if (m_currentId == 0)
            {
                m_currentId++;
                m_LoopIndex++;
            }
            return m_currentId;
        }
		
        #region Static
		
        /// <summary>
        /// 通过时间生成ID，当前时间转字符串后取Hash
        /// </summary>
        /// <returns></returns>
        public static Int32 TimeId()
        {
            // Calls whose default time text matches, such as within the same second, return the
            // same hash.
            return DateTime.Now.ToString().GetHashCode();
        }
		
        #endregion
    }
}
