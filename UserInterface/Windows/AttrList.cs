/*
 * Holds inspector references for one list row: three labels and a button control component.
 */
using UnityEngine;
using UserInterface.Controls;

namespace UserInterface.Windows
{
	public class AttrList : MonoBehaviour 
	{
		public UILabel 				buttonLabel 	= null;			//按钮名称
		public UILabel 				dimNum 			= null;			//压秘数
		public UILabel 				statusLabel		= null;			//状态
		public UIButtonControl 		btnObject 		= null;			//按钮控制组件
	}
}
