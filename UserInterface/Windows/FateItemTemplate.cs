/*
 * Fills one fate row's name, description and bonus strings from fate config, pushes them to the
 * bound UI, and opens the fate introduction popup when clicked. The colors come from color config,
 * chosen by whether the caller marked the fate as fulfilled.
 */
using CoreSystem;
using EngineCommon;
using GameCommon;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;
using UserInterface.Events;
using System.Collections.Generic;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/FateItemTemplate")]
    public class FateItemTemplate : UIDataSource
    {
        /// <summary>
        /// These serialized fields hold the display strings that RefreshDataBinders pushes out.
        /// They change only in FillData.
        /// </summary>
        [HideInInspector]
        [SerializeField]
        protected string fateName = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string fateInfo = string.Empty;

        [SerializeField]
        [HideInInspector]
        protected string fateProperty = string.Empty;

        [HideInInspector]
        [SerializeField]
        private short fateRelationID = 0;

        private ServantItemData servantdata = null;

        public void FillData(short fateID, ServantItemData servantdata, bool flag)
        {
            // 情义
            FateRelation fateRelation = null;
            FateRelationCfgDataHelper.Instance.data_.TryGetValue(fateID, out fateRelation);
            // The id and servant are stored before the null check. A click therefore still opens
            // the popup when the relation is missing from config, while the text fields keep their
            // old values.
            fateRelationID = fateID;
            this.servantdata = servantdata;
            if (fateRelation == null)
            {
                return;
            }
            string color = string.Empty;
            string infoColor = string.Empty;
            // A missing color key leaves its prefix null, which concatenates as empty text.
            if (flag)
            {
                ColorCfgHelper.Instance.colors_.TryGetValue("情义激活", out color);
                ColorCfgHelper.Instance.colors_.TryGetValue("情义描述激活", out infoColor);
            }
            else
            {
                ColorCfgHelper.Instance.colors_.TryGetValue("情义原色", out color);
                ColorCfgHelper.Instance.colors_.TryGetValue("情义描述原色", out infoColor);
            }

            fateName = color + fateRelation.name_;
            // The bonus shows the localized property name for accomplish_type_ and the rate
            // divided by 100. For example, a rate of 500 shows as +5%.
            fateProperty = color + Localization.Get("PlayProperyName" + fateRelation.accomplish_type_) + " +" + (fateRelation.accomplish_rate_ / 100) + "%";
            string str = string.Empty;
            List<short> listRelatedId = new List<short>();

            if (fateRelation.type_ == (sbyte)FateType.ServantFate)
            {
                string strId = string.Empty;
                str = Localization.Get("RoleFateDesc");
                for (int i = 0; i < fateRelation.related_ids_.Count; i++)
                {
                    // The servant's own class id is dropped, so the text names only the other
                    // servants, joined with commas.
                    if ((short)fateRelation.related_ids_[i] != servantdata.class_id_)
                    {
                        listRelatedId.Add((short)fateRelation.related_ids_[i]);
                    }
                }
                for (int i = 0; i < listRelatedId.Count; i++)
                {
                    ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(listRelatedId[i]);
                    strId += attrCfg.name_;
                    if (i != (listRelatedId.Count - 1))
                    {
                        strId += ",";
                    }
                }
                fateInfo = infoColor + string.Format(str, strId);
            }
            else if (fateRelation.type_ == (sbyte)FateType.EquipFate)
            {
                str = infoColor + Localization.Get("EquipFateDesc");
                // Each pass overwrites fateInfo, so the text ends with the name of the last
                // related item. The talent loop below works the same way.
                for (int i = 0; i < fateRelation.related_ids_.Count; i++)
                {
                    ItemCfgDataHelper data = ItemCfgHelper.Instance.Get(fateRelation.related_ids_[i]);
                    fateInfo = string.Format(str, data.data.name_);
                }
            }
            else if (fateRelation.type_ == (sbyte)FateType.TalentFate)
            {
                str = infoColor + Localization.Get("TalentFateDesc");
                for (int i = 0; i < fateRelation.related_ids_.Count; i++)
                {
                    TalentCfgData talentCfgData = TalentCfgHelper.Instance.Get(fateRelation.related_ids_[i]);
                    fateInfo = string.Format(str, talentCfgData.name_);
                }
            }
            // Binders are refreshed only when the relation was found.
            RefreshDataBinders( UIDataRefreshRate.WindowShow);
        }

        void OnClickFateItem(UIEventDispatcher sender)
        {
            // Opens the introduction popup with the stored relation id and servant.
            UIManager.Show<FateIntroductionPopUpWindow>(fateRelationID, servantdata);
        }
    }
}
