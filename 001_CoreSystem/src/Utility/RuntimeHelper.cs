using System;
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
    }
}
