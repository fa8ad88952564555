/*
 * Plain data listing the events attached to one animation state, identified by stateId, with no
 * lookup logic of its own.
 */
using System;
using System.Collections.Generic;

namespace EngineCommon.Animatronics
{
	[Serializable]
    public class EventStateData
    {
        public int				stateId;			// 动画状态Id
        public List<EventData>	events = new List<EventData>();	// 时间数据

        public EventStateData()
        {
        }

        public EventStateData(int state)
        {
            this.stateId = state;
        }
    }
}
