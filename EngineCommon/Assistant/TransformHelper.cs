/*
 * Static helpers for searching, testing and describing Unity transform hierarchies, plus extension
 * methods that forward to CoreUtility for attaching children and saving or restoring transforms.
 * Name searches run over a flat component array, down through children depth-first, or up through
 * ancestors and their siblings. SwitchExtraChild and SwapChild move children between hierarchies
 * using static scratch lists that they clear before use. The Ignore helpers zero chosen Euler
 * angles of a quaternion, either in place or as a new value.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Assistant;
using CoreSystem.Basis;

namespace EngineCommon.Assistant
{
    public static class TransformHelper
    {
        /// <summary>
        /// Scans in array order; every element is cast with as Transform and its name read
        /// directly, so each entry is expected to be a Transform. A name containing colons also
        /// matches on the part after the last colon, e.g. "Rig:Hips" matches "Hips".
        /// </summary>
        public static Transform Find(Component[] hierarchy, string name)
        {
            Transform curTransform;
            foreach (Component child in hierarchy)
            {
                curTransform = child as Transform;
                if (curTransform.name == name)
                {
                    return curTransform;
                }
                else
                {
                    if (curTransform.name.Contains(":"))
                    {
                        int lastIndex = curTransform.name.LastIndexOf(":");
                        string fixName = curTransform.name.Substring(lastIndex + 1);
                        if (fixName == name)
                        {
                            return curTransform;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// At each level the direct children are checked first, then each child's subtree in turn:
        /// with Root having children A and B, and B having C, FindChild(Root, "C") checks A and B
        /// by name, then searches A's subtree, then B's, where it finds C. A null start gives null.
        /// </summary>
        public static Transform FindChild(Transform transform, string name)
        {
            if (transform == null)
                return null;
            Transform result = transform.FindChild(name);
            if (result != null)
                return result;
            for (int i = 0; i < transform.childCount; ++i)
            {
                Transform child = FindChild(transform.GetChild(i), name);
                if (child != null)
                    return child;
            }
            return null;
        }

        /// <summary>
        /// Looks among the siblings of transform, which includes transform itself when its own name
        /// equals name; a transform without a parent gives null.
        /// </summary>
        public static Transform FindNeighbor(Transform transform, string name)
        {
            if (transform.parent == null) return null;
            return transform.parent.FindChild(name);
        }

        public static Transform FindUpNeighbor(Transform transform, string name)
        {
            return FindUpNeighbor(transform, name, -1);
        }

        /// <summary>
        /// Walks ancestors starting at the parent and searches each one's siblings. depth 0 checks
        /// only the parent's siblings, depth 1 also the grandparent's, and a negative depth, as the
        /// two-argument overload passes, climbs to the root.
        /// </summary>
        public static Transform FindUpNeighbor(Transform transform, string name, int depth)
        {
            int currentDepth = 0;
            for (Transform parent = transform.parent; parent != null; parent = parent.parent)
            {
                Transform result = TransformHelper.FindNeighbor(parent, name);
                if (result != null)
                    return result;
                ++currentDepth;
                if (depth >= 0 && currentDepth > depth)
                    return null;
            }
            return null;
        }

        /// <summary>
        /// Starts at transform itself and climbs, returning the first node with a direct child
        /// named as the application's root bone; the FindChild result is tested through
        /// UnityEngine.Object's implicit bool conversion.
        /// </summary>
        public static Transform FindUpActor(Transform transform)
        {
            string rootBoneName = CoreSystem.App.AppInstance.rootBoneName;
            for (Transform parent = transform; parent != null; parent = parent.parent)
            {
                if (parent.FindChild(rootBoneName))
                    return parent;
            }
            return null;
        }

        /// <summary>
        /// The answer comes from the flag captured by the callback, not from ForEach's return
        /// value; the callback returns true on the match.
        /// </summary>
        public static bool Contain(Transform root, Transform child)
        {
            bool foundOut = false;
            ForEach(root, delegate (Transform item)
            {
                if (item == child)
                {
                    foundOut = true;
                    return true;
                }
                return false;
            });
            return foundOut;
        }

        public static bool Contain(Transform root, string childName)
        {
            return Contain(root, childName, true);
        }

        /// <summary>
        /// With equal true a visited node counts when it has a direct child with exactly that name;
        /// with equal false a visited node counts when its own name contains childName according to
        /// StringHelper.Contains.
        /// </summary>
        public static bool Contain(Transform root, string childName, bool equal)
        {
            bool foundOut = false;
            if (equal)
            {
                ForEach(root, delegate (Transform item)
                {
                    if (item.FindChild(childName))
                    {
                        foundOut = true;
                        return true;
                    }
                    return false;
                });
            }
            else
            {
                ForEach(root, delegate (Transform item)
                {
                    if (CoreSystem.Assistant.StringHelper.Contains(item.name, childName))
                    {
                        foundOut = true;
                        return true;
                    }
                    return false;
                });
            }
            return foundOut;
        }

        /// <summary>
        /// Unity's IsChildOf is also true for deeper descendants and when child is parent itself.
        /// </summary>
        public static bool ContainChild(Transform parent, Transform child)
        {
            return child.IsChildOf(parent);
        }

        public static bool ContainChild(Transform parent, string childName)
        {
            return ContainChild(parent, childName, true);
        }

        /// <summary>
        /// Unlike Contain, both modes look only at the direct children of parent.
        /// </summary>
        public static bool ContainChild(Transform parent, string childName, bool equal)
        {
            if (equal)
            {
                if (parent.FindChild(childName))
                    return true;
            }
            else
            {
                for (int i = 0; i < parent.childCount; ++i)
                {
                    Transform trans = parent.GetChild(i);
                    if (CoreSystem.Assistant.StringHelper.Contains(trans.name, childName))
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Prepends each ancestor name, e.g. Hand under Arm under Root gives "Root/Arm/Hand".
        /// </summary>
        public static string GetPath(Transform transform)
        {
            string fullname = transform.name;
            for (Transform parent = transform.parent; parent != null; parent = parent.parent)
            {
                fullname = parent.name + '/' + fullname;
            }
            return fullname;
        }

        /// <summary>
        /// Stops before root, so its name is left out: with root set to Root the path is
        /// "Arm/Hand"; if root is not an ancestor, the full path results.
        /// </summary>
        public static string GetPath(Transform transform, Transform root)
        {
            string fullname = transform.name;
            for (Transform parent = transform.parent; parent != root && parent != null; parent = parent.parent)
            {
                fullname = parent.name + '/' + fullname;
            }
            return fullname;
        }

        /// <summary>
        /// Stops at the first ancestor whose name's hash code equals that of stopName and leaves
        /// that ancestor out; if none matches, the full path results.
        /// </summary>
        public static string GetPath(Transform transform, string stopName)
        {
            string fullname = transform.name;
            for (Transform parent = transform.parent; parent != null; parent = parent.parent)
            {
                if (parent.name.GetHashCode() == stopName.GetHashCode())
                    return fullname;
                fullname = parent.name + '/' + fullname;
            }
            return fullname;
        }

        public static bool ForEach(Transform transform, Param1ReturnHandler<Transform, bool> functor)
        {
            return CoreUtility.ForEach(transform, functor);
        }

        public static bool ForEach(Transform transform, Param2ReturnHandler<Transform, Transform, bool> functor)
        {
            return CoreUtility.ForEach(transform, functor);
        }

        public static readonly Vector3 maximumPosition = new Vector3(1000000f, 1000000f, 1000000f);
        public static readonly Vector3 minimumPosition = new Vector3(-1000000f, -1000000f, -1000000f);

        /// <summary>
        /// Scratch list shared by SwitchExtraChild and SwapChild; each clears it before filling it.
        /// </summary>
        static List<Transform> ms_TempTransList1 = new List<Transform>();
        /// <summary>
        /// 拷贝额外的子结点
        /// </summary>
        public static void SwitchExtraChild(Transform src, Transform dest)
        {
            ms_TempTransList1.Clear();
            SwitchExtraChildImpl(src, dest, ms_TempTransList1);
        }

        /// <summary>
        /// Per level, children of src with no same-named direct child in dest are collected first
        /// and only then attached under dest, so attaching does not disturb the index loop over
        /// src. The remaining src children are then paired by name with dest children and handled
        /// recursively; when no pair exists, the null dest ends that branch. One list serves every
        /// level because each level is done with it before recursing.
        /// </summary>
        private static void SwitchExtraChildImpl(Transform src, Transform dest, List<Transform> extraChild)
        {
            if (src == null || dest == null)
                return;

            extraChild.Clear();

            for (int i = 0; i < src.childCount; ++i)
            {
                Transform trans = src.GetChild(i);
                if (!dest.FindChild(trans.name))
                {
                    extraChild.Add(trans);
                }
            }

            for (int i = 0; i < extraChild.Count; ++i)
            {
                AttachChild(dest, extraChild[i]);
            }

            for (int i = 0; i < src.childCount; ++i)
            {
                Transform oldBoneTrans = src.GetChild(i);
                Transform curBoneTrans = dest.FindChild(oldBoneTrans.name);
                SwitchExtraChildImpl(oldBoneTrans, curBoneTrans, extraChild);
            }
        }

        public static void AttachChild(this Transform parent, Transform child)
        {
            CoreUtility.AttachChild(parent, child, false);
        }

        public static void AttachChild(this Transform parent, Transform child, bool inheritLayer)
        {
            CoreUtility.AttachChild(parent, child, inheritLayer);
        }

        public static void NormalizeTransform(this Transform transform)
        {
            CoreUtility.NormalizeTransform(transform);
        }

        public static void NormalizeTransform(this GameObject gameObject)
        {
            CoreUtility.NormalizeTransform(gameObject);
        }

        public static void SaveLocalTransform(Transform transform)
        {
            CoreUtility.SaveLocalTransform(transform);
        }

        public static void RevertLocalTransform(Transform transform)
        {
            CoreUtility.RevertLocalTransform(transform);
        }

        public static void SaveTransform(Transform transform)
        {
            CoreUtility.SaveTransform(transform);
        }

        public static void RevertTransform(Transform transform)
        {
            CoreUtility.RevertTransform(transform);
        }

        public static void SwapChild(Transform t1, Transform t2)
        {
            SwapChild(t1, t2, false);
        }

        /// <summary>
        /// Both child lists are captured before anything moves: t2's children go to t1 first, so
        /// without the earlier t1 snapshot they would be read back from t1 and sent straight back.
        /// Each move is bracketed by SaveLocalTransform and RevertLocalTransform.
        /// </summary>
        public static void SwapChild(Transform t1, Transform t2, bool inheritLayer)
        {
            if (t1 == null || t2 == null)
                return;

            ms_TempTransList1.Clear();
            for (int i = 0, len = t1.childCount; i < len; ++i)
                ms_TempTransList1.Add(t1.GetChild(i));
            
            ms_TempTransList2.Clear();
            for (int i = 0, len = t2.childCount; i < len; ++i)
                ms_TempTransList2.Add(t2.GetChild(i));

            for (int i = 0, len = ms_TempTransList2.Count; i < len; ++i)
            {
                SaveLocalTransform(ms_TempTransList2[i]);
                AttachChild(t1, ms_TempTransList2[i], inheritLayer);
                RevertLocalTransform(ms_TempTransList2[i]);
            }
            for (int i = 0, len = ms_TempTransList1.Count; i < len; ++i)
            {
                SaveLocalTransform(ms_TempTransList1[i]);
                AttachChild(t2, ms_TempTransList1[i], inheritLayer);
                RevertLocalTransform(ms_TempTransList1[i]);
            }
        }
        
        /// <summary>
        /// Second scratch list, used only by SwapChild.
        /// </summary>
        static List<Transform> ms_TempTransList2 = new List<Transform>();

        /// <summary>
        /// The ref overloads write the zeroed angles back through eulerAngles in place; the value
        /// overloads build a new quaternion with Quaternion.Euler. For example, Euler angles (30,
        /// 90, 0) become (0, 90, 0) under IgnoreX.
        /// </summary>
        public static void IgnoreX(ref Quaternion quaternion)
        {
            Vector3 angle = quaternion.eulerAngles;
            angle.x = 0f;
            quaternion.eulerAngles = angle;
        }

        public static Quaternion IgnoreX(Quaternion quaternion)
        {
            Vector3 angle = quaternion.eulerAngles;
            angle.x = 0f;
            return Quaternion.Euler(angle);
        }

        public static void IgnoreY(ref Quaternion quaternion)
        {
            Vector3 angle = quaternion.eulerAngles;
            angle.y = 0f;
            quaternion.eulerAngles = angle;
        }

        public static Quaternion IgnoreY(Quaternion quaternion)
        {
            Vector3 angle = quaternion.eulerAngles;
            angle.y = 0f;
            return Quaternion.Euler(angle);
        }

        public static void IgnoreZ(ref Quaternion quaternion)
        {
            Vector3 angle = quaternion.eulerAngles;
            angle.z = 0f;
            quaternion.eulerAngles = angle;
        }

        public static Quaternion IgnoreZ(Quaternion quaternion)
        {
            Vector3 angle = quaternion.eulerAngles;
            angle.z = 0f;
            return Quaternion.Euler(angle);
        }

        /// <summary>
        /// Keeps only the Y component, leaving a rotation purely about Unity's up axis, e.g. (30,
        /// 90, 10) becomes (0, 90, 0).
        /// </summary>
        public static void IgnoreXZ(ref Quaternion quaternion)
        {
            Vector3 angle = quaternion.eulerAngles;
            angle.x = 0f;
            angle.z = 0f;
            quaternion.eulerAngles = angle;
        }

        public static Quaternion IgnoreXZ(Quaternion quaternion)
        {
            Vector3 angle = quaternion.eulerAngles;
            angle.x = 0f;
            angle.z = 0f;
            return Quaternion.Euler(angle);
        }
    }
}
