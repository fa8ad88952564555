using System.Collections.Generic;

namespace GameCommon.Pool
{
    /// <summary>
    /// Keeps freed objects by key (a message's opcode) and hands them out again before making new
    /// ones. An object taken out belongs to the caller until it is freed.
    /// </summary>
    public class ObjectPool
    {
        private readonly Dictionary<int, Stack<object>> freeObjects = new Dictionary<int, Stack<object>>();

        public ObjectPool()
        {
        }

        public T Get<T>(int key) where T : class, new()
        {
            Stack<object> stack;
            if (freeObjects.TryGetValue(key, out stack) && stack.Count > 0)
            {
                return (T)stack.Pop();
            }
            return new T();
        }

        public void Free(int key, object obj)
        {
            Stack<object> stack;
            if (!freeObjects.TryGetValue(key, out stack))
            {
                stack = new Stack<object>();
                freeObjects.Add(key, stack);
            }
            stack.Push(obj);
        }
    }
}
