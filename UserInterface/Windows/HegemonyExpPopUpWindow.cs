/*
 * Popup that shows how much experience a servant gained and how far that moves its level bar.
 * OnRefresh takes the ShuaiYinItem passed as request data and looks up the servant by guid. It
 * then fills the bar, percentage, gain text, level-up marker, name, level, gradation and portrait.
 * Showing and hiding notify GuideManager under an id derived from the window name. Confirming
 * marks the item finished and raises the finish event with its position.
 */
using System;

using UnityEngine;
using CoreSystem;
using GameData;
using GameObj;
using UserInterface;
using UserInterface.Basis;
using UserInterface.Assistant;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Windows;
using UserInterface.Windows.Common;
using UserInterface.Data;
using GameObj.Configs;

namespace UserInterface.Windows
{
    [AddComponentMenu("SylaNo/UIWindows/HegemonyExpPopUpWindow")]
    public class HegemonyExpPopUpWindow : UIWindow
    {

        /// <summary>
        /// Hash of the window name, used only as the id passed to GuideManager.
        /// </summary>
        int GuideWindowID = "HegemonyExpPopUpWindow".GetHashCode();

        ShuaiYinItem shuaiYinItemData = null;

        // 武将的状态
        public UIGridItem heroStatus = null;
        // 武将等级
        public UILabel heroLevel = null;
        // 等级提升图
        public GameObject levelUpTex = null;
        // 获得经验
        public UILabel getExp = null;
        // 经验进度条
        public UISlider sliderObj = null;
        // 经验进度条中显示百分比的Label
        public UILabel sliderLabel = null;
        public GameObject lvUpTexture = null;

        public UILabel heroName = null;
        public UILabel heroGr = null;
        public UITexture heroTex = null;

        protected override bool OnPrepared()
        {
            return base.OnPrepared();
        }

        protected override bool OnInitialized()
        {
            return base.OnInitialized();

        }

        protected override void OnRefresh()
        {

            // When the first request value is not a ShuaiYinItem, the item from the previous show
            // is kept.
            if (requestDataArray[0] is ShuaiYinItem)
                shuaiYinItemData = (ShuaiYinItem)requestDataArray[0];
            LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
            ServantItemData servant = localPlayer.GetServantData(shuaiYinItemData.guid);
            // Progress counts current plus gained exp against the exp the servant needs. For
            // example, 300 held plus 150 gained over 1000 gives 0.45 and the label 45%, with the
            // int cast dropping any fraction.
            sliderObj.value = ((float)servant.level_expr_ + (float)shuaiYinItemData.exp) / LevelExpCfgHelper.Instance.GetServantExp(servant);
            sliderLabel.text = ((int)(sliderObj.value * 100)).ToString() + "%";
            
            getExp.text = "获得经验 : [00ffff]" + shuaiYinItemData.exp.ToString()+"[-]";
            // The level-up marker appears once the total reaches or passes the requirement.
            if (LevelExpCfgHelper.Instance.GetServantExp(servant) <= servant.level_expr_ + shuaiYinItemData.exp)
            {
                lvUpTexture.SetActive(true);
            }
            else
            {
                lvUpTexture.SetActive(false);
            }
            ServantAttrCfg cfgData = ServantCfgHelper.Instance.GetAttrCfg(servant.class_id_);
            heroName.text = cfgData.name_;
            heroLevel.text = "Lv. "+servant.level_.ToString();
            heroGr.text = "+ "+servant.gradation_.ToString();
            ServantAttrCfg attrCfg = ServantCfgHelper.Instance.GetAttrCfg(servant.class_id_);
            string icon_path = HeadResCfgHelper.Instance.Get(attrCfg.portrait_id_);
            string path = "Textures/UI/Head/" + icon_path;
            // Relies on the portrait path ending in one digit followed by a four-character
            // extension. The digit is raised by one and the path rebuilt with .png, so head_1.png
            // becomes head_2.png and a trailing 9 becomes 10. A non-digit there makes
            // Convert.ToInt32 throw.
            int num = Convert.ToInt32(path[path.Length - 5].ToString());
            num++;
            string path2 = path.Substring(0, path.Length-5);
            path2 += num.ToString();
            path2 += ".png";
            // Queues the texture for heroTex, then starts loading.
            RequestLoad(path2, heroTex);
            BeginLoad();
            base.OnRefresh();
        }

        protected override void OnPostShow()
        {
            GuideManager.Instance.OnWindowShow(GuideWindowID);
            base.OnPostShow();
        }

        protected override void OnPostHide()
        {
            GuideManager.Instance.OnWindowHide(GuideWindowID);
            base.OnPostHide();
        }

        //点击确认
        private void OnConfirm(UIEventDispatcher sender)
        {
            shuaiYinItemData.finishType = FinshType.NORMAL;
            // The position is sent as an sbyte with the finish event; this handler does not hide
            // the window.
            UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.HEGEMONY_SHUAIYING_FINISH, (sbyte)shuaiYinItemData.pos);
        }
        protected override System.Object OnRequestShowByRollback()
        {
            // A rollback reshow passes a single 0L, which is not a ShuaiYinItem, so OnRefresh
            // keeps the item it already holds.
            object[] objects = new object[1];
            objects[0] = 0L;
            return objects;
        }
    }
}
