/*
 * Holds the Inspector-linked parts of one mystery shop cell (grid item, name, count and cost
 * labels, halfCost and buyOut objects, resource icon, button control), plus a class id and an
 * index hidden from the Inspector.
 */
using UnityEngine;
using GameObj.Assistant;
using GameObj.Configs;
using UserInterface.Controls;
using UserInterface.Basis;
using CoreSystem.Basis;
using GameObj;
using GameCommon.Serialize;
using UserInterface.Events;
using UserInterface.Windows;
using UserInterface.Windows.Common;

public class MysteryShopCell:MonoBehaviour{
	public UserInterface.Controls.UIGridItem _gird = null;
	public UILabel _name = null;
	public UILabel _num = null;
	public UILabel _cost = null;
	public GameObject halfCost = null;
	public UITexture _res_icon = null;

	public GameObject buyOut = null;

	public UIButtonControl _btn_ctrl = null;
	[HideInInspector]
	public int _class_id = 0;
	[HideInInspector]
	public int _index = 0;
}
