/*
 * Gives each entry of the handbook's item list a grid item, which the window fills with servant,
 * talent or equipment data.
 */
using CoreSystem.Basis;
using UserInterface.Basis;

namespace UserInterface.Windows
{
	using UnityEngine;
	using UserInterface.Controls;
	using CoreSystem.Assistant;

	[AddComponentMenu("SylaNo/UIElement/AtlasHandBookTemplate")]
	public class AtlasHandBookTemplate : UIListViewItem
	{
        public UIGridItem item = null;
	}
}
