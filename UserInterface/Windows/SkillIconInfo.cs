/*
 * Shows one skill in an icon slot. It writes the quality-colored name and queues the icon texture
 * through the given window. The texture path is the icon folder plus the configured icon name plus
 * ".png". For an unknown ID it logs an error and writes the error to the label. It requests no
 * load in that case, so the icon keeps its previous texture.
 */
namespace UserInterface.Windows
{
    using UnityEngine;
    using CoreSystem;
    using GameObj.Configs;
    using UserInterface;
    using UserInterface.Basis;

    public class SkillIconInfo : MonoBehaviour
    {
        [SerializeField]
        private UITexture icon = null;

        [SerializeField]
        private UILabel itemName = null;

        private string iconPath = "Textures/UI/Icon/";

        public void ShowSkillInfo(UIWindow win, int skillID)
        {
            SkillLearnCfgData skillData = SkillLearnCfgHelper.Instance.Get(skillID);
            string iconfull = null != skillData ? iconPath + skillData.skill_icon_ : iconPath;

            if (null == skillData)
            {
                CoreSystem.Assistant.DebugHelper.LogError("配置错误，无此技能ID：" + skillID);
                itemName.text = "配置错误，无此技能ID：" + skillID;
                iconfull = iconPath + "UI_Icon_09";
            }
            else
            {
                itemName.text = ColorCfgHelper.Instance.GetQualityColor(skillData.quality_) + skillData.name_;
                iconfull = iconfull + ".png";
                // The load is only queued here; BeginLoad then starts it on the window.
                win.RequestLoad(iconfull, icon);
                win.BeginLoad();
            }   
        }
    }
}
