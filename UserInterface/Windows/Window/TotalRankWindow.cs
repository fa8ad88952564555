/*
 * Rank window that switches between the rank templates held under maskReference. OnInitialized
 * finds the tab control and the first template of each type, including inactive ones. A tab change
 * shows one template, hides the rest and flushes the one shown. The selected tab survives a
 * rollback: OnRequestShowByRollback saves it and OnRefresh restores it from the request data.
 * OnUpdate calls hegemonyPart.UpdateFlush on every update, whichever tab is open.
 */
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Windows.Window;


namespace UserInterface.Windows.Window
{
	/*
	 * 排行榜 界面
	 */
	[AddComponentMenu("SylaNo/UIWindows/TotalRankWindow")]
	public class TotalRankWindow : UIWindow
	{
		[SerializeField]
		private GameObject funBtnRoot = null;
		
		//左侧的tab 容器，辅助类
		[HideInInspector]
		public UITabControl tabControl = null;

		public GameObject maskReference = null;
		//下面的是容器，具体的组件需要挂在那个节点下面
		//霸业塔
		[HideInInspector]
		public HegemonyRankTemplate hegemonyPart = null;
		//副本
		[HideInInspector]
		public DFRankListTemplate dfPart = null;
		//竞技场
		[HideInInspector]
		public PvpRankListTemplate pvpPart = null;
		//战力榜
		[HideInInspector]
		public BattlePointRankTemplate battlePart = null;
		[HideInInspector]
		public ArenaRankTemplate arenaPart = null;


		protected override bool OnInitialized()
		{
			if (funBtnRoot != null) 
			{
				tabControl = funBtnRoot.GetComponent<UITabControl>();
			}
			
			// Each template type must exist under maskReference, active or not, or indexing the
			// empty array throws.
			hegemonyPart = maskReference.GetComponentsInChildren<HegemonyRankTemplate>(true)[0];
			dfPart = maskReference.GetComponentsInChildren<DFRankListTemplate>(true)[0];
			pvpPart = maskReference.GetComponentsInChildren<PvpRankListTemplate>(true)[0];
			battlePart = maskReference.GetComponentsInChildren<BattlePointRankTemplate>(true)[0];
			arenaPart = maskReference.GetComponentsInChildren<ArenaRankTemplate>(true)[0];

			return base.OnInitialized();
		}
		
		protected override void OnPreShow()
		{
			base.OnPreShow();
		}

		protected override object OnRequestShowByRollback()
		{
			// Saves the tab as a boxed int, which OnRefresh unboxes from requestDataArray[0].
			return new object[] {tabControl.selectIndex};
		}

		protected override void OnRefresh()
		{
			int selectTabIndex = (int) requestDataArray[0];

			tabControl.selectIndex = selectTabIndex;

			base.OnRefresh();

		}

		protected override void OnUpdate()
		{
			hegemonyPart.UpdateFlush();
			base.OnUpdate();
		}

		protected override void OnPreHide()
		{
			base.OnPreHide();
		}


		protected override void OnPostHide()
		{
			base.OnPostHide();
		}
		
		//当tab改变时候
		public void OnTabChanged()
		{
			
			// Acts only when the tab that is now current has value true.
			if (UITabControl.current.value)
			{
				UpdateFunPart(tabControl.selectIndex);
			}
		}


		/// <summary>
		/// Indices 0 to 3 show battlePart, arenaPart, hegemonyPart and dfPart in that order; each
		/// branch hides the other templates and then flushes the one shown.
		/// </summary>
		private void UpdateFunPart(int index)
		{
			if(index == 0)
			{
				hegemonyPart.Show(false);
				dfPart.Show(false);
				pvpPart.Show(false);
				battlePart.Show(true);
				arenaPart.Show(false);
				
				battlePart.Flush();
			}
			else if(index == 1)
			{	
				hegemonyPart.Show(false);
				dfPart.Show(false);
				pvpPart.Show(false);
				battlePart.Show(false);
				arenaPart.Show(true);
				
				arenaPart.Flush();
			}
			else if(index == 2)
			{	
				hegemonyPart.Show(true);
				dfPart.Show(false);
				pvpPart.Show(false);
				battlePart.Show(false);
				arenaPart.Show(false);

				hegemonyPart.Flush();
			}
			else if(index == 3)
			{	
				hegemonyPart.Show(false);
				dfPart.Show(true);
				pvpPart.Show(false);
				battlePart.Show(false);
				arenaPart.Show(false);
				
				dfPart.Flush();
			}
			else if(index == 4)
			{
				
			}
		}

		protected override void OnPostShow()
		{
			base.OnPostShow();
		}
	}
}
