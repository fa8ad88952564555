/*
 * Abstract base for per-frame animations driven by the atom update loop. Play sets the playing
 * flag and raises BeginEvent. While playing, Update calls the subclass DoUpdate and then the base
 * Atom update event. An animation ends either through Complete, which lets DoCompleted set the
 * final state before raising CompletedEvent, or through Stop, which raises CompletedEvent without
 * DoCompleted. The event accessors swap delegates with Interlocked.CompareExchange in a retry
 * loop.
 */
using System;
using CoreSystem;
using CoreSystem.Basis;

namespace EngineCommon.Atomic
{
	public abstract class Animer : Atom
	{		
		#region Variables 
		private Param1Handler<Animer> m_BeginEvent;	
		private Param1Handler<Animer> m_CompletedEvent;
		#endregion //Variables
	

		#region Properties 
		protected abstract void DoUpdate();


		protected abstract void DoCompleted();


		/// <summary>
		/// is play the animate ? 
		/// </summary>
		public bool isPlaying
		{
			get
			{
				return m_IsPlay;
			}
		}


		/// <summary>
		/// Is the animation complete? 
		/// </summary>
		public bool isCompleted
		{
			get 
			{
				return m_IsCompleted;
			}
		}
		#endregion //Properties


		#region Delegates and Events 
		/// <summary>
		/// begine event
		/// </summary>
		public event Param1Handler<Animer> BeginEvent
		{
			add
			{
				Param1Handler<Animer> oldEvent;
				Param1Handler<Animer> tempEvent = m_BeginEvent;
				// If another thread replaced m_BeginEvent between the read and the exchange,
				// CompareExchange returns that newer value and the combine is redone against it,
				// so no concurrent subscription is lost.
				do
				{
					oldEvent = tempEvent;
					Param1Handler<Animer> newEvent = (Param1Handler<Animer>)Delegate.Combine(oldEvent, value);
					tempEvent = System.Threading.Interlocked.CompareExchange(ref m_BeginEvent, newEvent, oldEvent);
				}
				while(tempEvent != oldEvent);
			}
			remove
			{
				Param1Handler<Animer> oldEvent;
				Param1Handler<Animer> tempEvent = m_BeginEvent;
				do
				{
					oldEvent = tempEvent;
					Param1Handler<Animer> newEvent = (Param1Handler<Animer>)Delegate.Remove(oldEvent, value);
					tempEvent = System.Threading.Interlocked.CompareExchange(ref m_BeginEvent, newEvent, oldEvent);
				}
				while(tempEvent != oldEvent);
			}
		}


		/// <summary>
		/// completed event
		/// </summary>
		public event Param1Handler<Animer> CompletedEvent
		{
			add
			{
				Param1Handler<Animer> oldEvent;
				Param1Handler<Animer> tempEvent = m_CompletedEvent;
				do
				{
					oldEvent = tempEvent;
					Param1Handler<Animer> newEvent = (Param1Handler<Animer>)Delegate.Combine(oldEvent, value);
					tempEvent = System.Threading.Interlocked.CompareExchange(ref m_CompletedEvent, newEvent, oldEvent);
				}
				while(tempEvent != oldEvent);
			}
			remove
			{
				Param1Handler<Animer> oldEvent;
				Param1Handler<Animer> tempEvent = m_CompletedEvent;
				do
				{
					oldEvent = tempEvent;
					Param1Handler<Animer> newEvent = (Param1Handler<Animer>)Delegate.Remove(oldEvent, value);
					tempEvent = System.Threading.Interlocked.CompareExchange(ref m_CompletedEvent, newEvent, oldEvent);
				}
				while(tempEvent != oldEvent);
			}
		}
		#endregion //Delegates and Events 


		#region Functions
		/// <summary>
		/// play the animation
		/// </summary>
		public void Play()
		{
			m_IsPlay = true;
			m_IsCompleted = false;

			// The handler runs after the flags are set, so it sees isPlaying true; SmoothMover
			// depends on this because its profile calculation returns early when not playing.
			if(null != m_BeginEvent)
				m_BeginEvent(this);		
		}


		/// <summary>
		/// stop the animation
		/// </summary>
		public void Stop()
		{
			m_IsPlay = false;

			// Handlers here still see the previous isCompleted value, which is set only
			// afterwards; DoCompleted is skipped, so a subclass position stays wherever it
			// stopped.
			if(null != m_CompletedEvent)
				m_CompletedEvent(this);

			m_IsCompleted = true;
		}


		/// <summary>
		/// If we want to immediately complete, we call this function.
		/// </summary>
		public void Complete()
		{
			m_IsPlay = false;
			m_IsCompleted = true;

			// Runs before the handlers so they observe the final state, for example a Mover
			// already at its target.
			DoCompleted();

			if(null != m_CompletedEvent)
				m_CompletedEvent(this);
		}  


		public override void Update()
		{
			// A stopped animer raises no UpdateEvent because base.Update sits inside this check;
			// if DoUpdate calls Complete, base.Update still runs once more for this frame.
			if(m_IsPlay)
			{
				DoUpdate();
				base.Update();
			}
		}


		public override void ClearEvent()
		{
			base.ClearEvent();

			m_CompletedEvent = null;
			m_BeginEvent = null;
		}
		#endregion //Functions
	

		#region Temporary Variables
		private bool m_IsPlay = false;
		/// <summary>
		/// Starts true, so an animer that was never played reports itself as completed.
		/// </summary>
		protected bool m_IsCompleted = true;
		#endregion //Temporary Variables
	}		
}
