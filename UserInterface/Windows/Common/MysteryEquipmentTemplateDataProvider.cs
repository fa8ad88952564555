/*
 * Binds one row of the mystery equipment list from static lists in MysteryEquipmentTemplate.
 * remoteServantList supplies the item for the row index, and beSelectItem holds the selected
 * indices. BindData sets the selected or unselected visuals, the quality-colored name, the item
 * icon and the quality sprite. The icon gets an effect when the item matches either of the two
 * double class ids. Grade stars are drawn through ShowStar.
 */
using GameObj.Configs;
using System;
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Controls;
using UserInterface.Events;
using GameObj;
using GameObj.Assistant;


namespace UserInterface.Windows.Common
{
    class MysteryEquipmentTemplateDataProvider : UIListViewItem
    {
        public UILabel servantName = null;
        public UILabel servantLevel = null;
        public GameObject servantSpirteContaner = null;        
        public GameObject statusSelect = null;
        public GameObject statusUnSelect = null;
        public GameObject statusBackgroundSelect = null;
        public GameObject statusBackgroundUnSelect = null;
        public GameObject starListContainer = null;
        public UISprite servantRate = null;
        public GameObject emtpyStarListContainer = null;

        /// <summary>
        /// Sets one sprite per star child in order: the first num stars use suffix 03 and the rest
        /// use 01. When num exceeds the star count, the first (num − count) stars use 04 instead.
        /// Example: with 5 stars, num 7 gives 04, 04, 03, 03, 03 and num 3 gives 03, 03, 03, 01,
        /// 01.
        /// </summary>
        private void ShowStar( int num )
        {
            if ( this.starListContainer == null )
            {
                return;
            }

            UISprite[] stars = this.starListContainer.GetComponentsInChildren<UISprite>( true );

            int temp = 3;
            for ( int i = 0; i < stars.Length; ++i )
            {
                if ( i < num )
                {
                    if ( i + stars.Length < num )
                    {
                        stars[i].spriteName = "UI_Common_Star_0" + ( temp + 1 ).ToString();
                    }
                    else
                    {
                        stars[i].spriteName = "UI_Common_Star_0" + temp.ToString();
                    }                                        
                }
                else
                {
                    stars[i].spriteName = "UI_Common_Star_01";
                }                
            }            
        }

        public override bool BindData(GameObject go, int index)
        {
            // Inactive rows, an empty list and indices past its end leave the row untouched and
            // still report true.
            if (  go.activeSelf == false )
            {
                return true;
            }

            if ( MysteryEquipmentTemplate.remoteServantList.Count == 0 )
            {
                return true;
            }

            if ( index >= MysteryEquipmentTemplate.remoteServantList.Count )
            {
                return true;
            }
            List<ItemDataBase> servantList = MysteryEquipmentTemplate.remoteServantList;
            List<int> beSelectIndex = MysteryEquipmentTemplate.beSelectItem;

            // The visuals are reset to unselected first, so state from an earlier bind of this row
            // does not remain. Any match in beSelectItem then switches them to selected, and
            // duplicate indices just repeat that.
            statusSelect.SetActive(false);
            statusUnSelect.SetActive(true);
            statusBackgroundSelect.SetActive(false);
            statusBackgroundUnSelect.SetActive(true);

            for (int i = 0; i < beSelectIndex.Count; ++i)
            {
                if (beSelectIndex[i] == index)
                {
                    statusSelect.SetActive(true);
                    statusUnSelect.SetActive(false);
                    statusBackgroundSelect.SetActive(true);
                    statusBackgroundUnSelect.SetActive(false);                    
                }
            }          
           
            ItemDataBase itemData = servantList[index];            
            
            // Quality comes from the item's extended attributes and drives both the name color
            // prefix and the rate sprite name.
            short quality = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)CalcFunctionHelper.EquipAttr.quality,  itemData);
            ItemCfgDataHelper helper = ItemCfgHelper.Instance.Get(itemData.class_id_);
            servantName.text = ColorCfgHelper.Instance.GetQualityColor(quality) + helper.data.name_;

            // Only the first UIGridItem under the container is used, and it is bound to
            // MysteryShopWindow.
            UIGridItem[] icons = servantSpirteContaner.GetComponentsInChildren<UIGridItem>(true);
            icons[0].SetWindow( UIManager.Window<MysteryShopWindow>() );            
            icons[0].ShowItemInfo(itemData, 9);
            if ( MysteryEquipmentTemplate.double_class_id1 == itemData.class_id_ ||
                 MysteryEquipmentTemplate.double_class_id2 == itemData.class_id_ )
            {
                icons[0].ShowEffect( true );
            }            
            else
            {
                icons[0].ShowEffect( false );
            }

            string spriteName = "T_UI_Text_3" + quality.ToString();
            servantRate.spriteName = spriteName;
            // The grade attribute sets how many stars ShowStar fills.
            short star = CalcFunctionHelper.Instance.GetEquipExAttr((sbyte)CalcFunctionHelper.EquipAttr.grade,  itemData);

            ShowStar(star);
            return true;           
        }      
    }
}
