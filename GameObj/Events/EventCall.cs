using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using System.Text;
using CoreSystem.Assistant;

namespace GameObj.Configs
{
    /// <summary>
    /// 事件函数：一个配置脚本里可以调用的函数，参数按脚本里写的顺序传入。
    /// </summary>
    public delegate void SharedEventExecute(EventParams runParams, params object[] parameters);

    /// <summary>
    /// A registered event function; its name is the name of the method it wraps.
    /// </summary>
    public class EventCallType
    {
        private SharedEventExecute m_Func;

        public EventCallType(SharedEventExecute func)
        {
            m_Func = func;
        }

        public MethodInfo Method
        {
            get { return m_Func.Method; }
        }

        public void Execute(EventParams runParams, object[] parameters)
        {
            m_Func(runParams, parameters);
        }
    }

    /// <summary>
    /// Where the event functions are registered and found by name.
    /// </summary>
    public interface IEventPoolMgr
    {
        void Add(EventCallType func);

        EventCallType Get(string funcName);
    }

    /// <summary>
    /// 事件执行参数：触发者、目标，以及函数之间传递的结果。
    /// </summary>
    public class EventParams
    {
        public Creature self;
        public Creature other;
        public bool hurtEnable;
        public int HitValue;
        public EventDataList eventResults;
        /// <summary>
        /// What the last function run answered; a condition function sets it.
        /// </summary>
        public object result;

        public void Reset()
        {
            self = null;
            other = null;
            hurtEnable = false;
            HitValue = 0;
            eventResults = null;
            result = null;
        }
    }

    /// <summary>
    /// One result of an event run (a hit, a damage number ...).
    /// </summary>
    public class EventData
    {
        public int type;
        public object value;
    }

    public class EventDataList : List<EventData>
    {
    }

    /// <summary>
    /// A parsed event script: its function calls, run in order. Execute answers what the last call
    /// left in runParams.result (true when the script is empty).
    /// </summary>
    public class EventCall
    {
        private List<EventCallType> m_Funcs = new List<EventCallType>();
        private List<object[]> m_Params = new List<object[]>();

        public void Add(EventCallType func, object[] parameters)
        {
            m_Funcs.Add(func);
            m_Params.Add(parameters);
        }

        public object Execute(EventParams runParams)
        {
            runParams.result = true;
            for (int i = 0; i < m_Funcs.Count; ++i)
            {
                m_Funcs[i].Execute(runParams, m_Params[i]);
            }
            return runParams.result;
        }
    }

    /// <summary>
    /// 事件脚本解析：`Func(1, 2.5, "text"); Other()`。数字参数为 int（带小数点为 double），
    /// 字符串用双引号。Functions are looked up in the pool the game registers them in.
    /// </summary>
    public class EventParser
    {
        private static EventParser instance;

        public static EventParser Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EventParser();
                }
                return instance;
            }
        }

        public IEventPoolMgr pool;

        /// <summary>
        /// Answers null for an empty script, one that doesn't parse, or one that names a function
        /// the pool doesn't hold.
        /// </summary>
        public EventCall Parse(string script)
        {
            if (string.IsNullOrEmpty(script) || pool == null)
                return null;
            EventCall call = new EventCall();
            int pos = 0;
            while (true)
            {
                SkipBlank(script, ref pos);
                if (pos >= script.Length)
                    break;
                int open = script.IndexOf('(', pos);
                if (open < 0)
                    return Fail(script);
                string name = script.Substring(pos, open - pos).Trim();
                EventCallType func = pool.Get(name);
                if (func == null)
                    return Fail(script);
                pos = open + 1;
                List<object> args = new List<object>();
                SkipBlank(script, ref pos);
                if (pos < script.Length && script[pos] == ')')
                    ++pos;
                else
                {
                    while (true)
                    {
                        object arg;
                        if (!ParseArg(script, ref pos, out arg))
                            return Fail(script);
                        args.Add(arg);
                        SkipBlank(script, ref pos);
                        if (pos >= script.Length)
                            return Fail(script);
                        char c = script[pos++];
                        if (c == ')')
                            break;
                        if (c != ',')
                            return Fail(script);
                    }
                }
                call.Add(func, args.ToArray());
                SkipBlank(script, ref pos);
                if (pos < script.Length && script[pos] == ';')
                    ++pos;
            }
            return call;
        }

        private static EventCall Fail(string script)
        {
            DebugHelper.LogError("EventParser: can't parse " + script);
            return null;
        }

        private static void SkipBlank(string s, ref int pos)
        {
            while (pos < s.Length && char.IsWhiteSpace(s[pos]))
                ++pos;
        }

        private static bool ParseArg(string s, ref int pos, out object arg)
        {
            arg = null;
            SkipBlank(s, ref pos);
            if (pos >= s.Length)
                return false;
            if (s[pos] == '"')
            {
                int end = s.IndexOf('"', pos + 1);
                if (end < 0)
                    return false;
                arg = s.Substring(pos + 1, end - pos - 1);
                pos = end + 1;
                return true;
            }
            int start = pos;
            while (pos < s.Length && s[pos] != ',' && s[pos] != ')')
                ++pos;
            string text = s.Substring(start, pos - start).Trim();
            int i;
            double d;
            if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
                arg = i;
            else if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
                arg = d;
            else if (text == "true" || text == "false")
                arg = text == "true";
            else
                return false;
            return true;
        }
    }
}
