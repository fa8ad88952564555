using System;
using System.Collections;
using System.Collections.Generic;

namespace CoreSystem.Basis
{
	/// <summary>
	/// Hash map on chained Link entries. Besides the indexer and foreach it keeps a cursor of its
	/// own: Begin() rewinds it and each Next() moves to the following entry, read through Key and
	/// Value, so walking the map makes no enumerator.
	/// </summary>
	public class Map<K, V> : IEnumerable<KeyValuePair<K, V>>
	{
		// Set on the hash code of every slot in use; a free slot holds 0.
		private const int HASH_FLAG = int.MinValue;
		private const int INITIAL_SIZE = 10;

		private int[] m_Table;
		private Link[] m_LinkSlots;
		private K[] m_KeySlots;
		private V[] m_ValueSlots;
		private int m_TouchedSlots;
		private int m_EmptySlot;
		private int m_Count;
		private int m_Cursor;
		private readonly IEqualityComparer<K> m_Comparer = EqualityComparer<K>.Default;

		public Map()
		{
			Init(INITIAL_SIZE);
		}

		/// <summary>Makes room for capacity entries before it has to grow.</summary>
		public Map(int capacity)
		{
			Init(Math.Max(capacity, 1));
		}

		public int Count
		{
			get { return m_Count; }
		}

		/// <summary>The key at the cursor.</summary>
		public K Key
		{
			get { return m_KeySlots[m_Cursor]; }
		}

		/// <summary>The value at the cursor.</summary>
		public V Value
		{
			get { return m_ValueSlots[m_Cursor]; }
		}

		/// <summary>The keys, in the order the cursor visits them.</summary>
		public IEnumerable<K> Keys
		{
			get
			{
				for (int slot = 0; slot < m_TouchedSlots; ++slot)
				{
					if ((m_LinkSlots[slot].HashCode & HASH_FLAG) != 0)
						yield return m_KeySlots[slot];
				}
			}
		}

		/// <summary>The values, in the order the cursor visits them.</summary>
		public IEnumerable<V> Values
		{
			get
			{
				for (int slot = 0; slot < m_TouchedSlots; ++slot)
				{
					if ((m_LinkSlots[slot].HashCode & HASH_FLAG) != 0)
						yield return m_ValueSlots[slot];
				}
			}
		}

		public V this[K key]
		{
			get
			{
				int slot = FindSlot(key);
				if (slot < 0)
					throw new KeyNotFoundException(key.ToString());
				return m_ValueSlots[slot];
			}
			set
			{
				int slot = FindSlot(key);
				if (slot >= 0)
					m_ValueSlots[slot] = value;
				else
					Insert(key, value);
			}
		}

		public void Add(K key, V value)
		{
			if (FindSlot(key) >= 0)
				throw new ArgumentException("An element with the same key already exists in the map.");
			Insert(key, value);
		}

		public bool ContainsKey(K key)
		{
			return FindSlot(key) >= 0;
		}

		public bool TryGetValue(K key, out V value)
		{
			int slot = FindSlot(key);
			value = slot >= 0 ? m_ValueSlots[slot] : default(V);
			return slot >= 0;
		}

		public bool Remove(K key)
		{
			if (key == null)
				throw new ArgumentNullException("key");
			int hashCode = m_Comparer.GetHashCode(key) | HASH_FLAG;
			int index = (hashCode & int.MaxValue) % m_Table.Length;
			int slot = m_Table[index] - 1;
			int prev = -1;
			while (slot != -1)
			{
				if (m_LinkSlots[slot].HashCode == hashCode && m_Comparer.Equals(m_KeySlots[slot], key))
					break;
				prev = slot;
				slot = m_LinkSlots[slot].Next;
			}
			if (slot == -1)
				return false;

			if (prev == -1)
				m_Table[index] = m_LinkSlots[slot].Next + 1;
			else
				m_LinkSlots[prev].Next = m_LinkSlots[slot].Next;

			m_LinkSlots[slot].HashCode = 0;
			m_LinkSlots[slot].Next = m_EmptySlot;
			m_EmptySlot = slot;
			m_KeySlots[slot] = default(K);
			m_ValueSlots[slot] = default(V);
			--m_Count;
			return true;
		}

		public void Clear()
		{
			Init(INITIAL_SIZE);
		}

		/// <summary>Empties the map and makes room for capacity entries.</summary>
		public void Reset(int capacity)
		{
			Init(Math.Max(capacity, 1));
		}

		/// <summary>Rewinds the cursor to before the first entry.</summary>
		public void Begin()
		{
			m_Cursor = -1;
		}

		/// <summary>Moves the cursor to the next entry; false once there is none.</summary>
		public bool Next()
		{
			m_Cursor = NextSlot(m_Cursor);
			return m_Cursor < m_TouchedSlots;
		}

		/// <summary>The first slot in use after the given one, or m_TouchedSlots when none is.</summary>
		private int NextSlot(int slot)
		{
			while (++slot < m_TouchedSlots)
			{
				if ((m_LinkSlots[slot].HashCode & HASH_FLAG) != 0)
					return slot;
			}
			return m_TouchedSlots;
		}

		public Enumerator GetEnumerator()
		{
			return new Enumerator(this);
		}

		IEnumerator<KeyValuePair<K, V>> IEnumerable<KeyValuePair<K, V>>.GetEnumerator()
		{
			return GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}

		private void Init(int size)
		{
			m_Table = new int[size];
			m_LinkSlots = new Link[size];
			m_KeySlots = new K[size];
			m_ValueSlots = new V[size];
			m_TouchedSlots = 0;
			m_EmptySlot = -1;
			m_Count = 0;
			m_Cursor = -1;
		}

		private int FindSlot(K key)
		{
			if (key == null)
				throw new ArgumentNullException("key");
			int hashCode = m_Comparer.GetHashCode(key) | HASH_FLAG;
			int slot = m_Table[(hashCode & int.MaxValue) % m_Table.Length] - 1;
			while (slot != -1)
			{
				if (m_LinkSlots[slot].HashCode == hashCode && m_Comparer.Equals(m_KeySlots[slot], key))
					return slot;
				slot = m_LinkSlots[slot].Next;
			}
			return -1;
		}

		private void Insert(K key, V value)
		{
			if (m_Count + 1 > m_Table.Length)
				Resize(m_Table.Length * 2 + 1);

			int slot = m_EmptySlot;
			if (slot == -1)
				slot = m_TouchedSlots++;
			else
				m_EmptySlot = m_LinkSlots[slot].Next;

			int hashCode = m_Comparer.GetHashCode(key) | HASH_FLAG;
			int index = (hashCode & int.MaxValue) % m_Table.Length;
			m_LinkSlots[slot].HashCode = hashCode;
			m_LinkSlots[slot].Next = m_Table[index] - 1;
			m_Table[index] = slot + 1;
			m_KeySlots[slot] = key;
			m_ValueSlots[slot] = value;
			++m_Count;
		}

		/// <summary>Grows the slots, keeping each entry at its slot, and chains them anew.</summary>
		private void Resize(int size)
		{
			int[] table = new int[size];
			Link[] links = new Link[size];
			for (int slot = 0; slot < m_TouchedSlots; ++slot)
			{
				links[slot] = m_LinkSlots[slot];
				if ((links[slot].HashCode & HASH_FLAG) == 0)
					continue;
				int index = (links[slot].HashCode & int.MaxValue) % size;
				links[slot].Next = table[index] - 1;
				table[index] = slot + 1;
			}
			K[] keys = new K[size];
			V[] values = new V[size];
			Array.Copy(m_KeySlots, keys, m_TouchedSlots);
			Array.Copy(m_ValueSlots, values, m_TouchedSlots);
			m_Table = table;
			m_LinkSlots = links;
			m_KeySlots = keys;
			m_ValueSlots = values;
		}

		public struct Enumerator : IEnumerator<KeyValuePair<K, V>>
		{
			private readonly Map<K, V> m_Map;
			private int m_Slot;

			internal Enumerator(Map<K, V> map)
			{
				m_Map = map;
				m_Slot = -1;
			}

			public KeyValuePair<K, V> Current
			{
				get { return new KeyValuePair<K, V>(m_Map.m_KeySlots[m_Slot], m_Map.m_ValueSlots[m_Slot]); }
			}

			object IEnumerator.Current
			{
				get { return Current; }
			}

			public bool MoveNext()
			{
				m_Slot = m_Map.NextSlot(m_Slot);
				return m_Slot < m_Map.m_TouchedSlots;
			}

			public void Reset()
			{
				m_Slot = -1;
			}

			public void Dispose()
			{
			}
		}
	}
}
