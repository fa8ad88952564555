/*
 * Shows a servant's fate relations in a fixed set of FateItemTemplate rows, along with the
 * servant's description. OnDuplicateEnd collects the row components. RefreshData then hides all
 * the rows and fills one per relation, marking each by whether CheckFate finds it fulfilled.
 * CheckFate looks the relation up in config and tests it against the local player's servants, or
 * against the shown servant's equipment or learned talents.
 */
using System.Collections.Generic;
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

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIElement/CreatureFateTemplate")]
    public class CreatureFateTemplate : UIDataSource
    {
        [SerializeField]
        UILabel servantDesc = null;

        /// <summary>
        /// Filled only by OnDuplicateEnd, so RefreshData shows no rows until that method has run.
        /// </summary>
        List<FateItemTemplate> fateItems = new List<FateItemTemplate>();

        private ServantItemData servantItemData = null;

        public void RefreshData(ServantItemData servantItemData)
        {
            this.servantItemData = servantItemData;

            bool isArrive = false;
            for (int i = 0; i < fateItems.Count; i++)
            {
                fateItems[i].gameObject.SetActive(false);
            }
            // Relations beyond the number of rows are checked but not shown. For example, five
            // relations with four rows fill rows 0 to 3.
            int count = 0;
            foreach (KeyValuePair<short, FateRelationData> pair in servantItemData.fate_relation_)
            {
                isArrive = CheckFate(pair.Key);
                if (count < fateItems.Count)
                {
                    fateItems[count].FillData(pair.Key, servantItemData, isArrive);
                    fateItems[count].gameObject.SetActive(true);
                }
                count++;
            }

            // 组合介绍
            ServantExtraDetail servantExtralDetail = ServantCfgHelper.Instance.GetServantExtraDetail(servantItemData.class_id_);
            // Without an extra-detail entry the description keeps its previous text.
            if (servantExtralDetail != null)
            {
                servantDesc.text = servantExtralDetail.description_;
            }
        }

        public void Show(bool flag)
        {
            // Calls SetActive only when the state actually changes.
            if (base.gameObject.activeSelf != flag)
            {
                base.gameObject.SetActive(flag);
            }
        }

        private void OnDuplicateEnd(Object[] items)
        {
            // Skips entries that are not GameObjects or that lack a FateItemTemplate, and appends
            // the rest in order. Each call adds to the existing rows.
            if (items == null)
            {
                return;
            }
            for (int i = 0; i < items.Length; i++)
            {
                GameObject go = items[i] as GameObject;
                if (go == null)
                {
                    continue;
                }
                FateItemTemplate fateTemplate = go.GetComponent<FateItemTemplate>();
                if (fateTemplate == null)
                {
                    continue;
                }
                fateItems.Add(fateTemplate);
            }
        }

        private bool CheckFate(short fateID)
        {
            FateRelation fateRelation = null;
            FateRelationCfgDataHelper.Instance.data_.TryGetValue(fateID, out fateRelation);
            // An id missing from config counts as not fulfilled.
            if (fateRelation == null)
            {
                return false;
            }

            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();

            // 如果是武将情义
            if (fateRelation.type_ == (sbyte)FateType.ServantFate)
            {
                // Servant fates need every related id to pass the local player's CheckServantFate.
                for (int i = 0; i < fateRelation.related_ids_.Count; i++)
                {
                    short cfgID = (short)fateRelation.related_ids_[i];
                    if (!localPlayer.CheckServantFate(cfgID))
                    {
                        return false;
                    }
                }
            }
            else if (fateRelation.type_ == (sbyte)FateType.EquipFate)
            {
                // Equipment fates need each related id to match the class_id_ of some equipped
                // item, and with nothing equipped the check fails at once. For example, ids A and
                // B with only A equipped fail on B.
                if (servantItemData.equips_.Count == 0)
                {
                    return false;
                }

                for (int i = 0; i < fateRelation.related_ids_.Count; i++)
                {
                    bool isArrive = false;
                    foreach (KeyValuePair<sbyte, ItemDataBase> pair in servantItemData.equips_)
                    {
                        if (pair.Value.class_id_ == fateRelation.related_ids_[i])
                        {
                            isArrive = true;
                            break;
                        }
                    }

                    if (!isArrive)
                    {
                        return false;
                    }
                }
            }
            else if (fateRelation.type_ == (sbyte)FateType.TalentFate)
            {
                // Talent fates apply the same test to the learned talents.
                if (servantItemData.talents_.learned_talents_.Count == 0)
                {
                    return false;
                }

                for (int i = 0; i < fateRelation.related_ids_.Count; i++)
                {
                    bool isArrive = false;

                    foreach (KeyValuePair<sbyte, ItemDataBase> pair in servantItemData.talents_.learned_talents_)
                    {
                        if (pair.Value.class_id_ == fateRelation.related_ids_[i])
                        {
                            isArrive = true;
                            break;
                        }
                    }

                    if (!isArrive)
                    {
                        return false;
                    }
                }
            }
            // Reached when every related id matched, when there are no related ids, or for any
            // other fate type.
            return true;
        }
    }
}
