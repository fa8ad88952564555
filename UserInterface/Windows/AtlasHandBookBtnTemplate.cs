/*
 * Holds the label and highlight object of one filter button; the handbook window sets the label's
 * text and shows the highlight only on the selected button.
 */
namespace UserInterface.Windows
{
	using UnityEngine;
	using UserInterface.Controls;
	using CoreSystem.Assistant;

	[AddComponentMenu("SylaNo/UIElement/AtlasHandBookBtnTemplate")]
	public class AtlasHandBookBtnTemplate : UIListViewItem
	{
        public UILabel btnName = null;
        public GameObject maskSprite = null;
	}
}
