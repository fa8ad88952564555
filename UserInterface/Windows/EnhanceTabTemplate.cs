/*
 * Plain holder for a tab row's name label, selection mask and icon.
 */
using UnityEngine;

namespace UserInterface.Windows
{
	public class EnhanceTabTemplate : UserInterface.Controls.UIListViewItem 
	{
		public UILabel enhanceName = null;
		public GameObject maskSprite = null;
		public UITexture iconTexture = null;
	}
}
