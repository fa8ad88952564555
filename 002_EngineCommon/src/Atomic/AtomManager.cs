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
			// removed during the pass shifts the list, which can skip an atom or index past the
			// end.
			int limit = m_AtomList.Count;
			for(int i = 0; i < limit; i++)
			{
				Atom atom = m_AtomList[i];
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
			m_AtomList.Remove(atom);
		}


		internal void Clear()
		{
			m_AtomList.Clear();
		}


		// atom list
		private List<Atom> m_AtomList = new List<Atom>();
	}
}
