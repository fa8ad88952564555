using System;
using UnityEngine;

namespace CoreSystem.Components
{
    /// <summary>
    /// Serializer/Deserializer for unity object
    /// </summary>
    /// <param name="unityObject"></param>
    /// <returns></returns>
    public delegate UnityEngine.Object UnityObjectSerializer(UnityEngine.Object unityObject);
}
