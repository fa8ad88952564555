/*
 * Holds one notice title for a list row; FillData stores the text and refreshes the data binders
 * so the bound label shows it.
 */
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIElement/NoticeTitleTemplete")]
	public sealed class NoticeTitleTemplete : UIDataSource
	{
		#region Properties

		[HideInInspector]
		[SerializeField]
		protected string titleText = string.Empty;

		#endregion // Properties

		#region Methods
		public void FillData(string title)
		{
			titleText = title;
			RefreshDataBinders(UIDataRefreshRate.WindowRefresh);
		}
		#endregion // Methods
	}
}
