/*
 * Plain holder for an entry row's title, description, jump button sprite and collider, and icon.
 */
using UnityEngine;

namespace UserInterface.Windows
{
	public class EnhanceItemTemplate : UserInterface.Controls.UIListViewItem 
	{
		public UILabel titleLabel = null;
		public UILabel desLabel = null;
		public UISprite targetSprite = null;
		public Collider targetCollider = null;
		public UITexture iconTexture = null;
	}
}
