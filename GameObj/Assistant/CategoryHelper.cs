using UnityEngine;

namespace GameObj.Assistant
{
    /// <summary>
    /// 分类挂接：keeps the scene's objects under one root object per category ("Player",
    /// "Monster" ...).
    /// </summary>
    public static class CategoryHelper
    {
        /// <summary>
        /// Puts a transform under its category's root, made on first use; keepWorldPos keeps its
        /// place in the world.
        /// </summary>
        public static void Attach(Transform transform, string category, bool keepWorldPos)
        {
            GameObject root = GameObject.Find(category);
            if (root == null)
            {
                root = new GameObject(category);
            }
            Vector3 pos = transform.position;
            transform.parent = root.transform;
            if (keepWorldPos)
            {
                transform.position = pos;
            }
        }
    }
}
