/*
 * Fills a list view with the entries of the map passed in when the window was requested. On
 * refresh it copies each key and value into two shared static lists, sets the view's row count to
 * match, and then calls the base refresh. The show and hide overrides only call the base class.
 */
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Assistant;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj.Configs;
using GameObj;
using UserInterface.Events;
using System.Collections.Generic;

namespace UserInterface.Windows.Common
{
	[AddComponentMenu("SylaNo/UIWindows/RecruitSeekHeroWindow")]
	public class RecruitSeekHeroWindow : UIWindow
	{
		#region Properties
		public UIListView _list_view = null;

		#endregion // Properties

		#region Methods
		/// <summary>
		/// Static and index-aligned: _num[i] belongs to _class_ids[i]. Both are rebuilt on every
		/// refresh.
		/// </summary>
		public static List<short> _class_ids = new List<short>();
		public static List<short> _num = new List<short>();
		protected override void OnRefresh ()
		{
			// requestDataArray[0] must be a Map<short, short> from class id to count.
			Map <short ,short> dic = (Map <short ,short>)requestDataArray[0];
			// Both lists are cleared together so they stay the same length and drop the previous
			// request's entries.
			_class_ids.Clear ();
			_num.Clear ();
			dic.Begin ();
			while(dic.Next ()){
				_class_ids.Add (dic.Key);
				_num.Add (dic.Value);
			}
			// The row count equals the number of map entries, so an empty map gives zero rows.
			_list_view.Count = _class_ids.Count;
			base.OnRefresh ();
		}

		protected override void OnPreShow()
		{
			base.OnPreShow();
		}

		protected override void OnPostShow()
		{
			base.OnPostShow();
		}

		protected override void OnPreHide()
		{
			base.OnPreHide();
		}

		protected override void OnPostHide()
		{	
			base.OnPostHide();
		}
		#endregion // Methods
	}
}
