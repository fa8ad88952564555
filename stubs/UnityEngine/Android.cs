// Stand-in for Unity's Android Java bridge, written for this project's host; not Unity's code.
// There is no Java side on this machine.
using System;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args)
        {
            throw new Exception("No Android Java side: " + methodName);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        private readonly string m_ClassName;

        public AndroidJavaClass(string className)
        {
            m_ClassName = className;
        }

        public T GetStatic<T>(string fieldName)
        {
            throw new Exception("No Android Java side: " + m_ClassName + "." + fieldName);
        }
    }
}
