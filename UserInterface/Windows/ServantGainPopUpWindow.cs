/*
 * Popup that plays a hero-show animation for one servant class and closes itself when the
 * animation ends. OnPreShow takes the class id from the first request entry, and ShowTemplate
 * attaches the template to this window, gathers its UIPlayTween children and starts playback. The
 * static PopUpServants list and isShowServant flag are shared with other code: a focus change
 * clears both and shuts the window, and OnShutdown resets the flag.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Basis;
using UserInterface.Basis;
using UserInterface.Controls;
using GameObj.Configs;
using GameObj;
using UserInterface.Windows.Common;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/ServantGainPopUpWindow")]
	public class ServantGainPopUpWindow : UIWindow
	{
		#region Properties
		public static List<ServantItemData> PopUpServants = new List<ServantItemData>();
		public static bool isShowServant = false;
		/// <summary>
		/// Runs on both gaining and losing focus, since the parameter is ignored.
		/// </summary>
		private void OnApplicationFocus(bool pauseStatus)
		{
			PopUpServants.Clear ();
			isShowServant = false;
			Shutdown();
		}
			
		public UserInterface.Windows.Common.HeroShowTemplate template = null;
		[HideInInspector]
		public short _class_id_ = 0;
		#endregion // Properties

		#region Methods
		void OnFinishAnimation()
		{
			Shutdown ();
		}

		protected override bool OnInitialized ()
		{
			// The template's finish event is what closes the popup through Shutdown.
			template.AnimationFinishEvent += OnFinishAnimation;
			return base.OnInitialized ();
		}

		protected override void OnRefresh()
		{
			base.OnRefresh();
		}

		public void ShowTemplate ()
		{
			if(template != null){
				template.SetWindow (this);
				template.playTarget = template.GetComponentsInChildren<UIPlayTween> (true);

				template.PlayAnimation(_class_id_, false, false, 5f, true, 0);
			}
		}

		protected override object OnRequestShowByRollback()
		{		
			// A rollback re-shows the popup with class id 0.
			return new object[] { (short)0 };
		}

		protected override void OnPreShow()
		{
			// Unboxing cast: the entry must be a boxed short, since a boxed int throws
			// InvalidCastException.
			_class_id_ = (short)(requestDataArray[0]);
			Debug.Log("Log : "+_class_id_.ToString());
			ShowTemplate ();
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

		protected override void OnShutdown()
		{
			isShowServant = false;
			base.OnShutdown();
		}
		#endregion // Methods
	}

}
