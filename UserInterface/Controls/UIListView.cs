using System.Collections.Generic;
using CoreSystem.Basis;
using UnityEngine;

namespace UserInterface.Controls
{
	/// <summary>
	/// 列表视图: shows Count items through at most rows x cols rows made from the template
	/// (named "Item0", "Item1" ... under the container, the view's own object when none is set),
	/// starting at BeginIndex. Each row shown is bound by its UIListViewItem components, then by
	/// dataBinder; a click on a row selects its item, a drag of the list scrolls it by dragUnit.
	/// </summary>
	[AddComponentMenu("SylaNo/UIControls/UIListView")]
	public class UIListView : MonoBehaviour
	{
		[SerializeField]
		protected GameObject template = null;

		[SerializeField]
		protected Transform container = null;

		public int rows = 1;

		public int cols = 1;

		public float dragUnit = 0.0f;

		public UIDataBindHandler dataBinder = null;

		public Param2Handler<GameObject, int> selectItemEvent = null;

		/// <summary>
		/// Raised with the scroll progress (0 at the first row, 1 at the last) after each refresh.
		/// </summary>
		public Param1Handler<float> scrollEvent = null;

		/// <summary>
		/// Raised once with each row made from the template.
		/// </summary>
		public Param1Handler<GameObject> initItemEvent = null;

		private List<GameObject> m_Items = new List<GameObject>();
		private int m_Count = 0;
		private int m_BeginIndex = -1;
		private int m_SelectIndex = -1;

		/// <summary>
		/// The number of items; setting it shows them again.
		/// </summary>
		public int Count
		{
			get { return m_Count; }
			set { Refresh(m_BeginIndex < 0 ? 0 : m_BeginIndex, value); }
		}

		/// <summary>
		/// The index of the first item shown; -1 before the rows are laid out.
		/// </summary>
		public int BeginIndex
		{
			get { return m_BeginIndex; }
			set { Refresh(value, m_Count); }
		}

		/// <summary>
		/// The selected item; setting it brings the item's row into view (the list scrolls or
		/// pages to it) and raises selectItemEvent.
		/// </summary>
		public int SelectIndex
		{
			get { return m_SelectIndex; }
			set
			{
				m_SelectIndex = value;
				int slots = Mathf.Max(1, rows * cols);
				if (value >= 0 && value < m_Count && (value < m_BeginIndex || value >= m_BeginIndex + slots))
					Refresh(value < m_BeginIndex ? value : value - slots + 1, m_Count);
				if (selectItemEvent != null)
					selectItemEvent(GetItem(value), value);
			}
		}

		public void Refresh()
		{
			Refresh(m_BeginIndex < 0 ? 0 : m_BeginIndex, m_Count);
		}

		/// <summary>
		/// Shows count items from begin.
		/// </summary>
		public void Refresh(int begin, int count)
		{
			m_Count = Mathf.Max(0, count);
			int slots = Mathf.Max(1, rows * cols);
			m_BeginIndex = Mathf.Max(0, Mathf.Min(begin, m_Count - slots));
			int shown = Mathf.Min(slots, m_Count - m_BeginIndex);
			for (int i = 0; i < m_Items.Count || i < shown; ++i)
			{
				if (i >= shown)
				{
					m_Items[i].SetActive(false);
					continue;
				}
				GameObject go = i < m_Items.Count ? m_Items[i] : MakeItem(i);
				go.SetActive(true);
				go.SetActive(Bind(go, m_BeginIndex + i));
			}
			if (scrollEvent != null)
				scrollEvent(m_Count > slots ? (float)m_BeginIndex / (m_Count - slots) : 0.0f);
		}

		/// <summary>
		/// The row showing the item of the index, or null when it isn't shown.
		/// </summary>
		public GameObject GetItem(int index)
		{
			int i = index - m_BeginIndex;
			if (m_BeginIndex < 0 || i < 0 || i >= m_Items.Count || !m_Items[i].activeSelf)
				return null;
			return m_Items[i];
		}

		/// <summary>
		/// The row of that index; with includeInactive also one laid out but turned off.
		/// </summary>
		public GameObject GetItem(int index, bool includeInactive)
		{
			if (!includeInactive)
				return GetItem(index);
			int i = index - m_BeginIndex;
			if (m_BeginIndex < 0 || i < 0 || i >= m_Items.Count)
				return null;
			return m_Items[i];
		}

		private GameObject MakeItem(int i)
		{
			GameObject go = (GameObject)Object.Instantiate(template);
			go.name = "Item" + i;
			go.transform.parent = container != null ? container : transform;
			m_Items.Add(go);
			foreach (UIListViewItem item in go.GetComponents<UIListViewItem>())
				item.Initialize(this, go);
			UIEventListener.Get(go).onClick = OnItemClick;
			if (initItemEvent != null)
				initItemEvent(go);
			return go;
		}

		private bool Bind(GameObject go, int index)
		{
			bool shown = true;
			foreach (UIListViewItem item in go.GetComponents<UIListViewItem>())
				shown &= item.BindData(go, index);
			if (dataBinder != null)
				shown &= dataBinder(this, go, index);
			return shown;
		}

		/// <summary>
		/// NGUI's drag of the list: a drag up moves BeginIndex on by dragUnit items, a drag down
		/// back; the refresh raises scrollEvent.
		/// </summary>
		private void OnDrag(Vector2 delta)
		{
			if (delta.y != 0.0f)
				BeginIndex = m_BeginIndex + (delta.y > 0.0f ? 1 : -1) * Mathf.RoundToInt(dragUnit);
		}

		private void OnItemClick(GameObject go)
		{
			int i = m_Items.IndexOf(go);
			if (i >= 0)
				SelectIndex = m_BeginIndex + i;
		}
	}
}
