/*
 * Base component for quick-buy panels. QuickBuyWindow keys instances by quickBuyType, passes the
 * full request array to FillData (entry 0 being the type) and forwards price replies to SetPrice;
 * both do nothing here. ShowElement and HideElement change the GameObject only when its state
 * differs.
 */
using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
	public class QuickBuyElementBase : UIDataSource
	{
		public QuickBuyElementType quickBuyType;         //快捷购买物品类型

		#region Methods

		/// <summary>
		/// 根据element类型填充数据
		/// 第一个参数为QuickBuyElementType，后面的参数为相应的数据
		/// </summary>
		/// <param name="dataArray">Data array.</param>
		public virtual void FillData (object[] dataArray)
		{
			
		}

		/// <summary>
		/// 设置快捷购买物品的价格
		/// </summary>
		/// <param name="price">Price.</param>
		public virtual void SetPrice (int price)
		{

		}

		public virtual void ShowElement()
		{
			if (!gameObject.activeSelf)
			{
				gameObject.SetActive(true);
			}
		}

		public virtual void HideElement()
		{
			if (gameObject.activeSelf)
			{
				gameObject.SetActive(false);
			}
		}

		#endregion // Methods
	}
}
