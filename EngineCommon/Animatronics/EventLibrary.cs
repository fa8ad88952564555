/*
 * Top-level event container holding one entry per layer. Contain and Get look a layer up by a
 * linear scan, and Get returns the first match or null.
 */
using System;
using System.Collections.Generic;

namespace EngineCommon.Animatronics
{
	[Serializable]
    public class EventLibrary
    {
        public List<EventLayerData> layers = new List<EventLayerData>();

        public bool Contain(int layer)
        {
            foreach (var layerData in layers)
            {
                if (layerData.layer == layer)
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns null for a layer that has no entry, so callers must check the result.
        /// </summary>
        public EventLayerData Get(int layer)
        {
            foreach (var layerData in layers)
            {
                if (layerData.layer == layer)
                {
                    return layerData;
                }
            }
            return null;
        }
    }
}
