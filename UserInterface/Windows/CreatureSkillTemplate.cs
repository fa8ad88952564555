/*
 * Fills a servant's skill panel. Init collects the SkillInfoTemplate slots under skillListRoot,
 * and it has to run before RefreshData, or the list stays empty and nothing is shown. RefreshData
 * then places each learned skill in the slot named by its config's skill_pos and enables it
 * according to the local player's op-type state. A click on a slot opens the skill popup with the
 * stored servant's guid, and GetGuideObj exposes the slots by the same index.
 */
namespace UserInterface.Windows
{
    using Basis;
    using GameData;
    using GameObj.Configs;
    using UserInterface.Controls;
    using UserInterface.Data;
    using System.Collections.Generic;
    using UnityEngine;

    /// <summary>
    /// 武将技能界面
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/CreatureSkillTemplate")]
    public class CreatureSkillTemplate : UIDataSource
    {
        [SerializeField]
        private GameObject skillListRoot = null;
        /// <summary>
        /// Index here equals a skill config's skill_pos; the list is filled only by Init.
        /// </summary>
        private List<SkillInfoTemplate> skillTemplate = new List<SkillInfoTemplate>();
        /// <summary>
        /// Set at the end of RefreshData and read by OnOpenSkill for the popup's guid.
        /// </summary>
        private ServantItemData servantItemData = null;
        /// <summary>
        /// UI请求服务器激活自动语句时调用，上传index,
        /// </summary>
        public event CoreSystem.Basis.Param2Handler<int, bool> SkillRequestEvent;

        public void SetWindow(UIWindow window)
        {

        }

        /// <summary>
        /// Collects the templates, including inactive ones, in hierarchy order; that order is the
        /// skill_pos index used by RefreshData.
        /// </summary>
        public void Init()
        {
            if (null != skillListRoot)
            {
                SkillInfoTemplate[] templates = skillListRoot.GetComponentsInChildren<SkillInfoTemplate>(true);
                skillTemplate.AddRange(templates);
            }
        }

        public void RefreshData(ServantItemData servantItemData)
        {
            // Every slot is emptied first. Skills with no config, a position of -1, or a position
            // beyond the template count are skipped and leave their slot empty.
            foreach (SkillInfoTemplate template in skillTemplate)
                template.SetSkillInfo(-1);
            // If two learned skills share a skill_pos, the one met later in iteration overwrites
            // the earlier one in that slot.
            foreach (KeyValuePair<int, LearnedSkill> var in servantItemData.learned_skills_)
            {
                int skillID = var.Value.skill_id_;
                SkillLearnCfgData data = GameObj.Configs.SkillLearnCfgHelper.Instance.Get(skillID);
                if (null != data)
                {
                    int skillPos = data.skill_pos_;
                    if (-1 != skillPos && skillPos < skillTemplate.Count)
                    {
                        // Enablement comes from the local player's state for this op type, not
                        // from this servant.
                        bool isEnble = DataProvider.SceneObjProvider.GetRealLocalPlayer().SkillOpIsEnable((GameCommon.SkillOpTypes)var.Value.op_type_);
                        // An Art skill stays locked below the star-influence grade, whatever the
                        // player's op-type state says.
                        if (var.Value.op_type_ == (short)GameCommon.SkillOpTypes.PASSIVE_SKILL && servantItemData.grade_ < GlobalConstCfgHelper.Instance.stars_influence_level_)
                        {
                            isEnble = false;
                        }
                        // A disabled slot still records skillID, but SetSkillInfo turns its
                        // collider off, so it can't be clicked.
                        skillTemplate[skillPos].SetSkillInfo(skillID, var.Value.skill_level_, isEnble);
                    }
                }
            }
            // Stored only after the slots are filled, so a click handled later sees the servant
            // whose skills are displayed.
            this.servantItemData = servantItemData;
        }

        /// <summary>
        /// 显示或隐藏对象
        /// </summary>
        public void Show(bool flag)
        {
            // The check avoids calling SetActive when the state already matches.
            if (gameObject.activeSelf != flag)
            {
                gameObject.SetActive(flag);
            }
        }

        /// <summary>
        /// Returns null when the index is out of range; a negative index is not checked.
        /// </summary>
        public GameObject GetGuideObj(int index)
        {
            GameObject backObj = null;
            // With three templates, indexes 0 to 2 return a slot and 3 returns null.
            if (index < skillTemplate.Count)
            {
                backObj = skillTemplate[index].gameObject;
            }
            return backObj;
        }


        /// <summary>
        /// Clicks arrive only from slots whose collider SetSkillInfo enabled, so SkillID here is a
        /// real skill.
        /// </summary>
        private void OnOpenSkill(UIEventDispatcher send)
        {
            SkillInfoTemplate skillInfo = send.gameObject.GetComponent<SkillInfoTemplate>();
            if(null != skillInfo)
            {
                UIManager.Show<SkillPopUpWindow>(new object[] { servantItemData.guid_,skillInfo.SkillID});
                
            }
        }

        //0(主动)技能动画外观技能 
        //3(战技)技能动画外观技能 
        //5(战法)技能动画外观技能 
        //7(刺客)技能动画外观技能 
        //2(被动)技能动画外观技能 
        //9(天赋)技能动画外观技能
        private int ConvertOpTypeToSkillPos(GameCommon.SkillOpTypes type)
        {
            // Maps op types to slot positions, e.g. ULT_SKILL gives 2; any type not listed returns
            // -1, the value RefreshData treats as no slot.
            int pos = -1;
            switch(type)
            {
                case GameCommon.SkillOpTypes.DEFAULT:
                    {
                        pos = 0;
                        break;
                    }
                case GameCommon.SkillOpTypes.TRAIL:
                    {
                        pos = 1;
                        break;
                    }
                case GameCommon.SkillOpTypes.ULT_SKILL:
                    {
                        pos = 2;
                        break;
                    }
                case GameCommon.SkillOpTypes.ASSIST_SKILL:
                    {
                        pos = 3;
                        break;
                    }
                case GameCommon.SkillOpTypes.DBL_CLICK:
                    {
                        pos = 4;
                        break;
                    }
                case GameCommon.SkillOpTypes.PASSIVE_SKILL:
                    {
                        pos = 5;
                        break;
                    }
            }
            return pos;
        }
    }
}
