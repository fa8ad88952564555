/*
 * Window that lists announcement titles and shows the title and text of the selected one.
 * OnRefresh takes the list from the first request entry, pads the row count to a whole multiple of
 * listView.rows, refreshes the list and selects row 0. FillData gives padding rows an empty title,
 * and SelectItem copies the chosen notice into the bound fields.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/NoticeWindow")]
	public class NoticeWindow : UIWindow
	{
		#region Properties

		[SerializeField]
		UIListView listView = null;

		[HideInInspector]
		[SerializeField]
		protected string titleText = string.Empty;
		[HideInInspector]
		[SerializeField]
		protected string infoText = string.Empty;

		[SerializeField]
		protected UILabel infoLabel = null;

		protected UIDragScrollView dragScrollView = null;

		#endregion // Properties

		#region Methods
        List<Announcement> noticeInfo = new List<Announcement>();

        bool FillData(UIListView sender, GameObject go, int index)
		{
			NoticeTitleTemplete templete = go.GetComponent<NoticeTitleTemplete> ();
			templete.FillData (index < noticeInfo.Count ? noticeInfo [index].title_ : string.Empty);
			return true;
		}

		void SelectItem(GameObject go, int index)
		{
			// Runs before the index check, so a click on a padding row still resets the scroll
			// position.
			dragScrollView.scrollView.ResetPosition ();
			if (index >= noticeInfo.Count)
			{
				return;
			}
			Announcement notice = noticeInfo [index];
			titleText = notice.title_;
            infoText = notice.text_;
			RefreshDataBinders (UIDataRefreshRate.WindowRefresh);

			infoLabel.ResizeCollider();
		}

		protected override bool OnPrepared()
		{
			return base.OnPrepared();
		}

		protected override bool OnInitialized()
		{
			listView.dataBinder += FillData;      //提示list出事化时赋值
			listView.selectItemEvent += SelectItem;
			// SelectItem relies on this; infoLabel must carry a UIDragScrollView.
			dragScrollView = infoLabel.GetComponent<UIDragScrollView>();
			return base.OnInitialized();
		}

		protected override void OnRefresh()
		{
			noticeInfo = (List<Announcement>)requestDataArray [0];
			int tempCount = 0;
			// E.g. 7 notices with 3 rows gives (7/3+1)*3 = 9 rows; 6 stays 6; 0 becomes 3, so the
			// list always shows at least one page.
			if (noticeInfo.Count % listView.rows != 0){
				tempCount= ( noticeInfo.Count / listView.rows + 1) * listView.rows;
			} else {
				tempCount= noticeInfo.Count;
				if( tempCount== 0){
					tempCount = listView.rows;
				}
			}
			listView.Refresh(0, tempCount);
			// With an empty list, index 0 fails the check in SelectItem and the previous title and
			// text stay.
			SelectItem(null, 0);
			base.OnRefresh();
		}

		protected override void OnPostHide()
		{	
			base.OnPostHide();
		}

		protected override void OnPostShow()
		{
			infoLabel.ResizeCollider();
			base.OnPostShow();
		}
		void Close(UIEventDispatcher sender)
		{
			DefaultClose (sender, null);
		}
		#endregion // Methods
	}
}
