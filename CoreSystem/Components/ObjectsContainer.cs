namespace CoreSystem.Components
{
    using UnityEngine;

    ///<summary>
    ///Component that stored any objects.
    ///</summary>
    [AddComponentMenu("SylaNo/Basis/ObjectsContainer")]
    public class ObjectsContainer : MonoBehaviour
    {
        ///<summary>The stored objects.</summary>
        public Object[] objects;
    }
}
