using System;
using System.Collections.Generic;
using System.Reflection;

namespace CoreSystem.Utility
{
    /// <summary>
    /// 运行时类型辅助类。Type names are looked up in every loaded assembly, since the one that
    /// names a class need not be the one that holds it.
    /// </summary>
    public static class RuntimeHelper
    {
        /// <summary>
        /// The type of the full name in any loaded assembly, or null.
        /// </summary>
        public static Type GetType(string fullName)
        {
            Type type = Type.GetType(fullName);
            if (type != null)
                return type;
            foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
            {
                type = assembly.GetType(fullName);
                if (type != null)
                    return type;
            }
            return null;
        }

        /// <summary>
        /// Creates an object of the named class with its default constructor; null when no such
        /// class is loaded.
        /// </summary>
        public static object Instance(string fullName)
        {
            Type type = GetType(fullName);
            if (type == null)
                return null;
            return Activator.CreateInstance(type, true);
        }

        private static readonly MethodInfo ms_MemberwiseClone = typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic);

        /// <summary>
        /// A copy of the object: its own Clone when it has one, else a copy of its fields.
        /// </summary>
        public static object CloneInstance(object obj)
        {
            if (obj == null)
                return null;
            ICloneable cloneable = obj as ICloneable;
            if (cloneable != null)
                return cloneable.Clone();
            return ms_MemberwiseClone.Invoke(obj, null);
        }

        /// <summary>
        /// The instance methods of that name and parameter count, of any access, declared by the
        /// objects' classes or their bases; each method once.
        /// </summary>
        public static MethodInfo[] GetMethodInfos(object[] objects, string name, int paramCount)
        {
            List<MethodInfo> result = new List<MethodInfo>();
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (object obj in objects)
            {
                if (obj == null)
                    continue;
                foreach (MethodInfo method in obj.GetType().GetMethods(flags))
                {
                    if (method.Name == name && method.GetParameters().Length == paramCount && !result.Contains(method))
                        result.Add(method);
                }
            }
            return result.ToArray();
        }
    }
}
