/*
 * Draws one email attachment row against JianghuWindow. ShowItemIcon picks how the grid icon is
 * rendered from the numeric attachment type, then writes the count as "x" followed by the number.
 * Any exception is logged rather than thrown; in that case the count label keeps its previous
 * text.
 */
using UnityEngine;
using CoreSystem.Basis;
using System;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Controls;
using UserInterface.Events;
using GameCommon;
using GameCommon.Time;

namespace UserInterface.Windows.Common
{
    public class EmailAttachmentTemplate : UIListViewItem
    {
        [SerializeField]
        UIGridItem attachmentItem = null;
        [SerializeField]
        UILabel countLabel = null;

        public void ShowItemIcon(sbyte type, int classid, sbyte qulity, int count)
        {
            try
            {
                // Types 0, 1, 2, 3 and 6 render as plain items. Type 4 renders the same way but
                // with the convert tag on, and type 5 is drawn as a servant from its class id. Any
                // other type draws no icon but still sets the count.
                switch (type)
                {
                    case 0://物品
                    case 1://装备
                    case 2://天赋
                    case 3://礼包
                    case 6://灵宠
                        attachmentItem.ShowItem(UIManager.Window<JianghuWindow>(), classid, qulity);
                        attachmentItem.ShowConvantTag(false);
                        break;
                    case 4://元宝
                        attachmentItem.ShowItem(UIManager.Window<JianghuWindow>(), classid, qulity);
                        attachmentItem.ShowConvantTag(true);
                        break;
                    case 5://英雄
                        ServantItemData servantItem = new ServantItemData();
                        servantItem.class_id_ = (short)classid;
                        attachmentItem.SetWindow(UIManager.Window<JianghuWindow>());
                        attachmentItem.ShowServantInfo(servantItem, 0);
                        break;
                    default:
                        break;
                }
                // For example, a count of 3 shows "x3".
                countLabel.text = "x" + count;
            }
            catch (System.Exception e)
            {
                CoreSystem.Assistant.DebugHelper.LogError("邮件附件发生错误：" + e.Message);
            }
        }

    }

}
