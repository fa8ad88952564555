using System;
using System.Reflection;
using UnityEngine;

namespace UserInterface.Controls
{
	/// <summary>
	/// 标签页: one tab of a UITabControl; a click on it selects it. value tells whether it is the
	/// selected one.
	/// </summary>
	[AddComponentMenu("SylaNo/UIControls/UITabItem")]
	public class UITabItem : MonoBehaviour
	{
		public bool value = false;

		/// <summary>
		/// The page shown while the tab is selected, if any.
		/// </summary>
		public GameObject page = null;

		[NonSerialized]
		internal UITabControl control = null;

		private void OnClick()
		{
			if (control != null)
				control.selectIndex = Array.IndexOf(control.items, this);
		}
	}

	/// <summary>
	/// 标签控件: selects one of its tabs. A switch asks onSwitchGuard first (false keeps the old
	/// tab); then the old tab turns off and the new one on, and for each the method its view names
	/// (functionName, no parameters) is called on target with current set to that tab.
	/// </summary>
	[AddComponentMenu("SylaNo/UIControls/UITabControl")]
	public class UITabControl : MonoBehaviour
	{
		/// <summary>
		/// The tab being switched, while the change handler runs.
		/// </summary>
		public static UITabItem current = null;

		public UITabItem[] items = new UITabItem[0];

		/// <summary>
		/// The tab selected when the control starts; -1 for none.
		/// </summary>
		public int defaultSelect = -1;

		public MonoBehaviour target = null;

		public string functionName = string.Empty;

		public Func<UITabItem, int, bool> onSwitchGuard = null;

		/// <summary>
		/// Whether switches made in the frame the control wakes call no method, as NGUI's toggles
		/// don't notify before they start.
		/// </summary>
		public bool quietBeforeStart = false;

		private int m_AwakeFrame = -1;

		private int m_SelectIndex = -1;

		public int selectIndex
		{
			get { return m_SelectIndex; }
			set
			{
				if (value == m_SelectIndex || value >= items.Length)
					return;
				if (value >= 0 && onSwitchGuard != null && !onSwitchGuard(items[value], value))
					return;
				int old = m_SelectIndex;
				m_SelectIndex = value;
				if (old >= 0)
					Switch(items[old], false);
				if (value >= 0)
					Switch(items[value], true);
			}
		}

		private void Awake()
		{
			m_AwakeFrame = Time.frameCount;
			for (int i = 0; i < items.Length; ++i)
			{
				items[i].control = this;
				items[i].value = false;
				if (items[i].page != null)
					items[i].page.SetActive(false);
			}
			selectIndex = defaultSelect;
		}

		private void Switch(UITabItem item, bool on)
		{
			item.value = on;
			if (item.page != null)
				item.page.SetActive(on);
			if (string.IsNullOrEmpty(functionName) || (quietBeforeStart && Time.frameCount == m_AwakeFrame))
				return;
			MethodInfo method;
			MonoBehaviour receiver = UIEventDispatcher.FindReceiver(target, gameObject, functionName, out method);
			if (receiver == null)
				return;
			UITabItem last = current;
			current = item;
			try
			{
				method.Invoke(receiver, null);
			}
			finally
			{
				current = last;
			}
		}
	}
}
