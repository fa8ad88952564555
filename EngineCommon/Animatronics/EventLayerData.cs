/*
 * Holds the event data of one animator layer, grouped by state. Contain and Get scan the state
 * list linearly by state id. Get returns the first match, or null when there is none.
 */
using System;
using System.Collections.Generic;

namespace EngineCommon.Animatronics
{
	[Serializable]
    public class EventLayerData
    {
        public int						layer;						// AnimCommon层
        public List<EventStateData>		states = new List<EventStateData>();	// 动画状态中的事件

        public EventLayerData()
        {}

        public EventLayerData(int layer)
        {
            this.layer = layer;
        }

        /// <summary>
        /// With duplicate state ids, only the first entry is ever reached.
        /// </summary>
        public bool Contain(int state)
        {
            foreach (var stateData in states)
            {
                if (stateData.stateId == state)
                {
                    return true;
                }
            }
            return false;
        }

        public EventStateData Get(int state)
        {
            foreach (var stateData in states)
            {
                if (stateData.stateId == state)
                {
                    return stateData;
                }
            }
            return null;
        }
    }
}
