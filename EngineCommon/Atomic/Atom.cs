/*
 * Base for objects updated once per frame through AtomManager. The constructor registers the
 * instance and Dispose unregisters it, so an atom that is never disposed stays in the manager's
 * list and keeps receiving Update calls.
 */
using System;
using CoreSystem;
using CoreSystem.Basis;

namespace EngineCommon.Atomic
{
	public abstract class Atom : IDisposable
	{
		private Param1Handler<Atom> m_UpdateEvent;
		public event Param1Handler<Atom> UpdateEvent
		{
			add
			{
				Param1Handler<Atom> oldEvent;
				Param1Handler<Atom> tempEvent = m_UpdateEvent;
				do
				{
					oldEvent = tempEvent;
					Param1Handler<Atom> newEvent = (Param1Handler<Atom>)Delegate.Combine(oldEvent, value);
					tempEvent = System.Threading.Interlocked.CompareExchange(ref m_UpdateEvent, newEvent, oldEvent);
				}
				while(tempEvent != oldEvent);
			}
			remove
			{
				Param1Handler<Atom> oldEvent;
				Param1Handler<Atom> tempEvent = m_UpdateEvent;
				do
				{
					oldEvent = tempEvent;
					Param1Handler<Atom> newEvent = (Param1Handler<Atom>)Delegate.Remove(oldEvent, value);
					tempEvent = System.Threading.Interlocked.CompareExchange(ref m_UpdateEvent, newEvent, oldEvent);
				}
				while(tempEvent != oldEvent);
			}
		}


		/// <summary>
		/// Registration happens before derived constructor bodies run, so a derived instance is
		/// already listed while it is still being set up.
		/// </summary>
		public Atom()
		{
			AtomManager.Instance.Add(this);
		}


		public virtual void Dispose()
		{
			AtomManager.Instance.Remove(this);
		}


		public virtual void Update()
		{
			if(null != m_UpdateEvent)
				m_UpdateEvent(this);
		}


		public virtual void ClearEvent()
		{
			m_UpdateEvent = null;
		}
	}
}
