using UnityEngine;

namespace UserInterface.Controls
{
	/// <summary>
	/// 列表项: a row of a UIListView that binds its own data. Initialize runs once when the row
	/// is made, BindData each time the row shows the item of an index; false hides the row.
	/// </summary>
	public class UIListViewItem : MonoBehaviour
	{
		public virtual void Initialize(UIListView listView, GameObject go)
		{
		}

		public virtual bool BindData(GameObject go, int index)
		{
			return true;
		}
	}
}
