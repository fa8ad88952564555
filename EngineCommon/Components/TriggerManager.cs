/*
 * Keeps a static registry of TriggerObject instances keyed by id and forwards touches and events
 * between callers and triggers. Touch looks up a trigger by id and dispatches each source to its
 * enter, stay or exit method. Add subscribes the manager to a trigger's event, which is re-raised
 * through the static TriggerEvent together with the trigger's id. A trigger must be added before
 * it can be touched or found, and Remove drops both the entry and the subscription.
 */
using CoreSystem.Basis;
using System;
using UnityEngine;

namespace EngineCommon.Components
{

    public static class TriggerManager
    {

        #region Member Variable

        /// <summary>
        /// Holds at most one trigger per id; a later trigger with a taken id is rejected in Add
        /// with a warning.
        /// </summary>
        private static Map<int, TriggerObject> ms_TriggerMap = new Map<int, TriggerObject>();

        #endregion


        #region Other Member

        public static event Param2Handler<int, TriggerEventArgs> TriggerEvent = null;

        #endregion


        #region Inner Member Method

        public static bool Touch(int triggerId, TriggerType type, GameObject[] touchSrcs)
        {
            // Returns false for null or empty sources, a negative id or an unknown id; true only
            // means the trigger was found, not that any handler acted.
            if (touchSrcs == null || touchSrcs.Length == 0 || triggerId < 0)
                return false;
            TriggerObject trigger = null;
            if (!ms_TriggerMap.TryGetValue(triggerId, out trigger))
                return false;
            for (int index = 0; index < touchSrcs.Length; index++)
            {
                Touch(trigger, type, touchSrcs[index]);
            }
            return true;
        }

        public static bool Touch(int triggerId, TriggerType type, GameObject touchSrc)
        {
            // A null source or negative id returns false before the map is consulted.
            if (touchSrc == null || triggerId < 0)
                return false;
            TriggerObject trigger = null;
            if (!ms_TriggerMap.TryGetValue(triggerId, out trigger))
                return false;
            Touch(trigger, type, touchSrc);
            return true;
        }

        /// <summary>
        /// Returns null for negative or unregistered ids.
        /// </summary>
        public static TriggerObject Get(int triggerId)
        {
            if (triggerId < 0)
                return null;
            TriggerObject trigger = null;
            ms_TriggerMap.TryGetValue(triggerId, out trigger);
            return trigger;
        }

        #endregion


        #region Logic Member Method

        internal static void Add(TriggerObject trigger)
        {
            // Triggers with id -1 are never stored or subscribed.
            if (trigger == null || trigger.id == -1)
                return;
            if (ms_TriggerMap.ContainsKey(trigger.id))
            {
                CoreSystem.Assistant.DebugHelper.LogWarning("Trigger already exist: " + trigger.id);
                return;
            }
            trigger.TriggerEvent += OnTriggerEvent;
            ms_TriggerMap.Add(trigger.id, trigger);
        }

        /// <summary>
        /// Only the trigger registered under its id is removed; a duplicate rejected in Add leaves
        /// it registered.
        /// </summary>
        internal static void Remove(TriggerObject trigger)
        {
            TriggerObject registered = null;
            if (trigger == null || !ms_TriggerMap.TryGetValue(trigger.id, out registered) || registered != trigger)
                return;
            trigger.TriggerEvent -= OnTriggerEvent;
            ms_TriggerMap.Remove(trigger.id);
        }

        private static void OnTriggerEvent(TriggerObject trigger, TriggerEventArgs args)
        {
            // Listeners receive the trigger's id rather than the TriggerObject.
            if (TriggerEvent != null)
                TriggerEvent(trigger.id, args);
        }

        private static void Touch(TriggerObject trigger, TriggerType type, GameObject touchSrc)
        {
            // TriggerType.None and any other value match no case and do nothing.
            switch (type)
            {
                case TriggerType.Enter:
                    trigger.TouchTriggerEnter(touchSrc);
                    break;
                case TriggerType.Stay:
                    trigger.TouchTriggerStay(touchSrc);
                    break;
                case TriggerType.Exit:
                    trigger.TouchTriggerExit(touchSrc);
                    break;
            }
        }

        #endregion

    }

    public class TriggerEventArgs : EventArgs
    {

        /// <summary>
        /// Id passed as the constructor's last argument.
        /// </summary>
        public readonly int trigger = 0;

        public readonly GameObject target = null;

        public readonly TriggerType type = TriggerType.None;

        public TriggerEventArgs(TriggerType type, GameObject go, int trigger)
        {
            this.trigger = trigger;
            this.target = go;
            this.type = type;
        }

    }

}
