/*
 * Marks this object's root transform in Awake so it survives scene loads.
 */
using UnityEngine;

namespace CoreSystem.Components
{
    [AddComponentMenu("SylaNo/Basis/ImmortalComponent")]
    public class ImmortalComponent : MonoBehaviour {
        protected void Awake() {
            DontDestroyOnLoad(this.transform.root);
        }
    }
}
