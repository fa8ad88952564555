/*
 * Popup for using several of one item at once. OnPreShow takes the item and the player's available
 * count from the request data, resets the chosen count to 1 and draws the labels. Four buttons
 * step the count by 1 or 10: adding caps at the smaller of the available count and 50, and
 * subtracting stops at 1. Confirm raises USE_ITEM with the item guid and the count, then hides the
 * window.
 */
using UnityEngine;
using System;
using UserInterface;
using UserInterface.Controls;
using CoreSystem;
using GameData;
using UserInterface.Basis;
using UserInterface.Assistant;
using UserInterface.Windows.Common;
using GameObj;
using GameObj.Assistant;
using UserInterface.Events;
using GameObj.Configs;

namespace UserInterface.Windows
{
      [AddComponentMenu("SylaNo/UIWindows/MultipleUsePopupWindow")]
    public class MultipleUsePopupWindow:UIWindow
    {
          #region 变量

          [SerializeField]
          private UILabel _itemName = null;

          [SerializeField]
          private UILabel _itemCount = null;

          [SerializeField]
          private UILabel _canUseItemCount = null;

          /// <summary>
          /// Available count taken from the request data, before the cap of 50 is applied.
          /// </summary>
          private int _maxCount = 0;
          /// <summary>
          /// Chosen count, reset to 1 on each show.
          /// </summary>
          private int _curCount = 1;
          ItemDataBase itemDataBase=null;
          #endregion

          #region 方法

          protected override bool OnPrepared()
          {

              return base.OnPrepared();
          }

          protected override bool OnInitialized()
          {
              return base.OnInitialized();
          }
          protected override void OnPreShow()
          {
              // Request data must hold the item at index 0 and a count convertible to int at index
              // 1; with no request data, the previous item and count stay.
              if (requestDataArray != null)
              {
                  _curCount = 1;
                itemDataBase = requestDataArray[0] as ItemDataBase;
                  _maxCount = Convert.ToInt32(requestDataArray[1]);
                  RefreshData();
              }
              base.OnPreShow();
          }

          #region 内部方法
          private void RefreshData()
          {
            ItemCfgDataHelper itemCfData = ItemCfgHelper.Instance.Get(itemDataBase.class_id_);
            // The shown maximum is the available count capped at 50; for example, 120 available
            // shows 50 and 8 available shows 8.
            int maxCount =0;
               if(_maxCount<=50)
               {
                   maxCount = _maxCount;
               }
               else
               {
                   maxCount = 50;
               }
                // The item name is prefixed with its quality color before going into the localized
                // format.
                _itemName.text = string.Format(Localization.Get("MultipleUsePopupWindow_ItemName_Text"), ColorCfgHelper.Instance.GetQualityColor((short)itemCfData.data.quality_)+ itemCfData.data.name_);
                  
              _canUseItemCount.text = string.Format(Localization.Get("MultipleUsePopupWindow_MaxCount_Text"),maxCount);
              _itemCount.text =_curCount.ToString();
          }
          #endregion
          #region 点击事件
          private void OnAdditionClick(UIEventDispatcher sender)
          {
              // Adds first, then clamps to the cap; at 50 with 120 available, the count stays 50.
              _curCount++;
               int maxCount =0;
               if(_maxCount<50)
               {
                   maxCount = _maxCount;
               }
               else
               {
                   maxCount = 50;
               }
              if(_curCount>=maxCount)
              {
                  _curCount = maxCount;
              }
              RefreshData();
          }

          private void OnBatchAdditionClick(UIEventDispatcher sender)
          {
              // Adding 10 can overshoot and is pulled back; for example, 45 with 120 available
              // becomes 55, then 50.
              _curCount+=10;
              int maxCount =0;
              if(_maxCount<50)
              {
                  maxCount = _maxCount;
              }
              else
              {
                  maxCount = 50;
              }
              if(_curCount>=maxCount)
              {
                  _curCount = maxCount;
              }
              RefreshData();
          }

          private void OnReductionClick(UIEventDispatcher sender)
          {
              _curCount--;
              if(_curCount<=1)
              {
                _curCount = 1;
              }
              RefreshData();
          }

          private void OnBatchReductionClick(UIEventDispatcher sender)
          {
              // Subtracting 10 from 7 gives -3, which is lifted back to 1.
              _curCount -= 10;
              if(_curCount<=1)
              {
                _curCount = 1;
              }
              RefreshData();
          }
          private void OnEnterClick(UIEventDispatcher sender)
          {
              // The count sent is the clamped value, and the window hides right after raising the
              // event.
              UiEventsDispatcher.Instance.RaiseEvent(
                     UiEventTypes.USE_ITEM,
                     itemDataBase.guid_, _curCount);
              Hide();
          }
          #endregion
          #endregion
    }
}
