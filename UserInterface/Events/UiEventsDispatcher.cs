/*
 * Lazily created singleton that maps each UiEventTypes value to one UiEventHandler. RegHandler
 * replaces whatever handler that type had. RaiseEvent passes its params array to the handler, or
 * drops the event when none is registered.
 */
using CoreSystem.Basis;
using CoreSystem.Assistant;
using GameObj;

namespace UserInterface.Events
{
    /// <summary>
    /// UI消息总线
    /// </summary>
    public class UiEventsDispatcher
    {
        private static UiEventsDispatcher instance = null;

        private Map<UiEventTypes, UiEventHandler> handlers = new
            Map<UiEventTypes, UiEventHandler>();

        /// <summary>
        /// 获取实例
        /// </summary>
        public static UiEventsDispatcher Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new UiEventsDispatcher();
                }

                return instance;
            }
        }

        /// <summary>
        /// 注册一个处理器
        /// </summary>
        public void RegHandler(UiEventTypes type, UiEventHandler handler)
        {
            handlers[type] = handler;
        }

        /// <summary>
        /// 引发一个消息
        /// </summary>
        public void RaiseEvent(UiEventTypes type, params object[] parameters)
        {
            //得到消息的处理器
            UiEventHandler handler = null;
            // An unregistered type returns quietly, so an event raised before its handler is
            // registered is lost rather than failing.
            if (!handlers.TryGetValue(type, out handler))
            {
                // 没有对应的处理器说明此消息不需要处理或者无用
                return;
            }

            //处理消息
            handler(parameters);
        }
    }
}
