/*
 * A single skill slot inside the servant info window. InitGridItem keeps the last valid spawned
 * grid item, binds it to ServantInfoWindow, shows its name and turns off its trigger. SetSkillInfo
 * requires that callback to have run and a BoxCollider on this object. When flag is false it shows
 * an empty icon with the mask and disables clicks. When flag is true it shows the skill at the
 * given level and enables clicks.
 */
namespace UserInterface.Windows
{
    using UnityEngine;
    using GameData;
    using CoreSystem;
    using GameObj;
    using GameObj.Configs;
    using UserInterface;
    using UserInterface.Controls;
    using UserInterface.Basis;

    /// <summary>
    /// 武将技能子界面
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/SkillInfoTemplate")]
    public class SkillInfoTemplate :UIDataSource
    {
        [SerializeField]
        protected UILabel                                   skillName = null;

        private int skillID = -1;
        private UIGridItem skillIcon = null;

        public int SkillID
        {
            get { return skillID; }
        }

        public void SetSkillInfo(int skillID, short Level = 0, bool flag = false)
        {
            this.skillID = skillID;
            BoxCollider boxCollder = GetComponent<BoxCollider>();
            if (!flag)
            {
                boxCollder.enabled = false;
                // -1 with level 0 asks the grid item for an empty skill display.
                skillIcon.ShowSkillInfo(-1, 0);
            }
            else
            {
                boxCollder.enabled = true;
                skillIcon.ShowSkillInfo(skillID, Level);
            }
            skillIcon.ShowMask(!flag);
            // The label is hidden in both cases, so only the grid item's own name is visible.
            skillName.gameObject.SetActive(false);
        }
        
        private void InitGridItem(Object[] items)
        {
            if (null == items)
            {
                return;
            }
            UIWindow window = UIManager.Window<ServantInfoWindow>();
            for (int i = 0; i < items.Length; ++i)
            {
                GameObject obj = items[i] as GameObject;
                if (null == obj)
                {
                    continue;
                }

                UIGridItem gridItem = obj.GetComponent<UIGridItem>();
                if (null == gridItem)
                {
                    continue;
                }

                gridItem.SetWindow(window);
                gridItem.ShowName(true);
                gridItem.IsTrigger(false);

                // Overwritten on each valid item, so the last one is the icon that SetSkillInfo
                // uses.
                skillIcon = gridItem;

            }
        }
    }
}
