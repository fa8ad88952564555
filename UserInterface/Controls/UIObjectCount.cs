/*
 * Counts the MonoBehaviours and Transforms on this GameObject and all its descendants, inactive
 * ones included, when run from the Inspector context menu, and stores the totals in serialized
 * fields.
 */
using UnityEngine;

namespace UserInterface.Controls
{
    [AddComponentMenu("SylaNo/UIControls/UIObjectCount")]
    public class UIObjectCount : MonoBehaviour
    {
        [SerializeField]
        public int monoCount = 0;
        [SerializeField]
        public int transformCount = 0;
        [ContextMenu("Execute")]
        public void Count()
        {
            MonoBehaviour[] monos = gameObject.GetComponentsInChildren<MonoBehaviour>(true);
            monoCount = monos.Length;
            Transform[] transformList = gameObject.GetComponentsInChildren<Transform>(true);
            transformCount = transformList.Length;
        }
    }
}
