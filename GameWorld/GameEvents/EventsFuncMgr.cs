/*
 * Keeps a name-to-callback table of EventCallType delegates for the event system. Init hands this
 * manager, as IEventPoolMgr, to each EventsPool.InitAbout* group, and those groups are expected to
 * register their callbacks through Add. Get then finds a callback by the name of the method behind
 * the delegate.
 */
using GameObj.Configs;
using CoreSystem.Basis;

namespace GameWorld.GameEvents
{
    class EventsFuncMgr: IEventPoolMgr
    {
        /// <summary>
        /// Created on the first read of Instance.
        /// </summary>
        private static EventsFuncMgr instance;

        public static EventsFuncMgr Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EventsFuncMgr();
                }
                return instance;
            }
        }
        /// <summary>
        /// Keyed by the string hash of the method name, not by the name itself, so Get must hash
        /// the same name that Add took from the delegate.
        /// </summary>
        private Map<int, EventCallType> funcsMap = new Map<int, EventCallType>();
        public EventsFuncMgr()
        {
        }
        public EventCallType Get(string funcName)
        {
            EventCallType func = null;
            funcsMap.TryGetValue(funcName.GetHashCode(), out func);
            return func ;
        }

        public void Add(EventCallType func)
        {
            // The delegate's method name is the key; adding a second delegate whose method has the
            // same name replaces the first.
            funcsMap[func.Method.Name.GetHashCode()] = func;
        }

        public void Init()
        {
            EventsPool.InitAboutAttr(this);
            EventsPool.InitAboutBuff(this);
            EventsPool.InitAboutFightCalc(this);
            EventsPool.InitAboutPos(this);
            EventsPool.InitAboutScene(this);
            EventsPool.InitAboutSkill(this);
            EventsPool.InitAboutStatus(this);
            EventsPool.InitAboutTalk(this);
            EventsPool.InitAboutTask(this);
            EventsPool.InitAboutTest(this);
            EventsPool.InitAboutYingZhi(this);
            EventsPool.InitAboutGuide(this);
            EventsPool.InitAboutUIFunc(this);
            EventsPool.InitAboutHegemony(this);
        }
    }
}
