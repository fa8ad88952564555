using System.Collections.Generic;

namespace EngineCommon.Atomic
{
	/// <summary>
	/// Holds every live Atom and drives them once per frame from AppFramwork.Update.
	/// </summary>
	public sealed class AtomManager
	{
		#region Singleton
		private static AtomManager ms_This = null;

		/// <summary>
		/// get the singleton instance
		/// </summary>
		public static AtomManager Instance
		{
			get
			{
				// Lazily created with no locking, so first access is expected from one thread.
				if(null == ms_This)
					ms_This = new AtomManager();

				return ms_This;
			}
		}
		#endregion //Singleton


		/// <summary>
		/// default construct function
		/// </summary>
		public AtomManager()
		{
		}


		public void Update()
		{
			// Count is read once, so atoms added during this pass wait for the next frame. An atom
			// removed during the pass adjusts the current index and limit in Remove.
			m_UpdateLimit = m_AtomList.Count;
			for(m_UpdateIndex = 0; m_UpdateIndex < m_UpdateLimit; m_UpdateIndex++)
			{
				Atom atom = m_AtomList[m_UpdateIndex];
				atom.Update();
			}
		}


		internal void Add(Atom atom)
		{
			// Ignores duplicates so an atom is never updated twice per frame.
			if(m_AtomList.Contains(atom))
			{
				return;
			}

			m_AtomList.Add(atom);
		}


		internal void Remove(Atom atom)
		{
			int index = m_AtomList.IndexOf(atom);
			if(index < 0)
			{
				return;
			}

			m_AtomList.RemoveAt(index);
			if(index < m_UpdateLimit)
				m_UpdateLimit--;
			if(index <= m_UpdateIndex)
				m_UpdateIndex--;
		}


		internal void Clear()
		{
			m_AtomList.Clear();
			m_UpdateLimit = 0;
		}


		// atom list
		private List<Atom> m_AtomList = new List<Atom>();

		// position and end of the pass in progress in Update
		private int m_UpdateIndex = 0;
		private int m_UpdateLimit = 0;
	}
}
