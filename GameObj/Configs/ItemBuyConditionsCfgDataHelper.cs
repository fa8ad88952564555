/*
 * Builds the text that explains an item's purchase conditions. ItemBuyConditionsCfgDataHelper
 * reads the condition list from a Thrift file. Its Prepare wraps each entry in an
 * ItemBuyConditionCfgDataHelper, whose constructor fills the placeholders of the base explanation
 * with mission names from SceneCfgHelper. Get then finds the wrapper for an item and shelf pair.
 * Prepare must therefore run after loading, and names resolve only for scenes SceneCfgHelper
 * already holds at that time.
 */
using System;
using System.Collections.Generic;
using Thrift.Protocol;
using Thrift.Transport;
using CoreSystem.Assistant;
using GameData;

namespace GameObj.Configs
{
    public class ItemBuyConditionCfgDataHelper
    {
        public int itemID;
        public Int16 shelfID;
        public string explainStr;
        public ItemBuyCondition dataBase;
        public ItemBuyConditionCfgDataHelper( ItemBuyCondition data )
        {
            this.dataBase=data;
            this.itemID = data.item_id_;
            this.shelfID = data.shelf_id_;
            // The explanation is built once here; later changes to data do not reach explainStr.
            this.explainStr = FormatDescStr(data);
        }

        /// <summary>
        /// Each condition replaces the placeholder "{index}" in the base text. Example: base "Clear
        /// {0} first" with a DungeonPass condition of index 0 and value 12 becomes "Clear " plus
        /// scene 12's name plus " first", or "Clear 12 first" when no scene 12 exists.
        /// </summary>
        private string FormatDescStr(ItemBuyCondition data)
        {
            string outStr = data.base_explain_str_;
            for (int i = 0; i < data.condition_data_list_.Count; i++)
            {
                switch (data.condition_data_list_[i].type_)
                {
                    case (short) ItemConditionType.DungeonPass:
                        // Convert.ToInt16 throws when value_ cannot be converted to an Int16.
                        string missionName=GetMissionName(Convert.ToInt16(data.condition_data_list_[i].value_));
                        outStr = outStr.Replace("{" + data.condition_data_list_[i].index_.ToString() + "}", missionName);
                        break;
                    default:
                        // Unknown types erase their placeholder so no raw "{n}" is shown, and the
                        // type is logged.
                        outStr = outStr.Replace("{" + data.condition_data_list_[i].index_.ToString() + "}", "");
                        DebugHelper.Log("ItemBuyCondition Type Error :" + data.condition_data_list_[i].type_);
                        break;
                }
            }
            return outStr;
        }

        /// <summary>
        /// Falls back to the numeric ID as text when the scene is not configured.
        /// </summary>
        private string GetMissionName(Int16 missionId)
        {
            SceneCfgDataHelper cfg=SceneCfgHelper.Instance.Get(missionId);
            if (cfg != null)
                return cfg.data.name_;
            else
                return missionId.ToString();
        }
    }


    public class ItemBuyConditionsCfgDataHelper : ItemBuyConditions , IBinCfgLoader
    {
        public List<ItemBuyConditionCfgDataHelper> dataList=new List<ItemBuyConditionCfgDataHelper>();

        public ItemBuyConditionsCfgDataHelper()
        {
            
        }
        
        private static ItemBuyConditionsCfgDataHelper instance= null;
        public static ItemBuyConditionsCfgDataHelper Instance
        {
            get 
            {
                if (instance == null)
                {
                    instance = new ItemBuyConditionsCfgDataHelper();
                }
                return instance;
            }
        }

        /// <summary>
        /// Linear search that returns the first wrapper matching both item and shelf, or null when
        /// none does.
        /// </summary>
        public ItemBuyConditionCfgDataHelper Get(int classId,Int16 shelfId)
        {
            for (int i = 0; i < dataList.Count; i++)
            {
                if (dataList[i].itemID == classId && dataList[i].shelfID == shelfId)
                {
                    return dataList[i];
                }
            }
            return null;
        }

        public void Load()
        {
            BinCfgManager.Load("DataConfig/ItemBuyConditionsCfg.bytes", this);
        }

        public void OnDataLoaded(byte[] bytes)
        {
            this.Read( BinCfgManager.GetProtocol( bytes ) );
        }

        public byte[] ToBytes( )
        {
            TMemoryBuffer trans = new TMemoryBuffer( );
            TBinaryProtocol protocol = new TBinaryProtocol( trans );
            this.Write( protocol );
            return trans.GetBuffer( );
        }

        /// <summary>
        /// Appends to dataList without clearing it, so a second call adds a second copy of every
        /// entry; Get still returns the first match.
        /// </summary>
        public void Prepare()
        {
            for (int i=0;i< buy_conditions_list_.Count;i++)
            {
                ItemBuyConditionCfgDataHelper helper=new ItemBuyConditionCfgDataHelper(this.buy_conditions_list_[i]);
                this.dataList.Add(helper);
            }
        }
    }
}
