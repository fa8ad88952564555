/*
 * Draws one companion slot on the enhance window's first page in one of three states. A slot can
 * show a deployed companion with fight point, name, level and job, an open but empty slot, or a
 * locked slot with its unlock level. EnhanceWindow picks the state by calling FillData or SetMask,
 * and head icons load through that window's RequestLoad and BeginLoad.
 */
using UnityEngine;
using GameObj.Configs;
using UserInterface.Data;
using GameObj;
using GameObj.Assistant;
using UserInterface.Controls;
using UserInterface.Basis;

namespace UserInterface.Windows
{
	public class FirstPartTemplate : UIDataSource  
	{
		#region 成员对象
        [SerializeField]
        private UILabel servantFightPoint = null;  // 副将战斗力
		[SerializeField]
		private UILabel servantName = null;  // 副将名称
		[SerializeField]
		private UILabel servantLv = null;	// 副将等级
		[SerializeField]
		private UILabel maskLabel = null; //蒙板文字
		[SerializeField]
		private GameObject Info = null;
		[SerializeField]
		private UITexture icon = null;    // 副将头像
		[SerializeField]
		private GameObject maskObj = null;
		[SerializeField]
		private UISprite servantJob = null;
		private string iconPath = "Textures/UI/Icon/";
		private string headPath = "Textures/UI/Head/";
		#endregion

		#region 窗口事件函数
		public void ShowMask(bool tag)
		{
			maskObj.SetActive (tag);
		}

		public void ShowServantInfo (ServantItemData servantData)
		{
			// The head image comes from the companion's portrait id; when HeadResCfgHelper returns
			// an empty id, the generic icon is used instead.
			ServantAttrCfg servantCfg = ServantCfgHelper.Instance.GetAttrCfg (servantData.class_id_);
			string headIconId = HeadResCfgHelper.Instance.Get (servantCfg.portrait_id_);
			if (headIconId != string.Empty) 
			{
				UIManager.Window<EnhanceWindow>().RequestLoad (headPath + headIconId, icon);
			} 
			else 
			{
				UIManager.Window<EnhanceWindow>().RequestLoad (iconPath + "UI_Icon_09.png", icon);
			}
			UIManager.Window<EnhanceWindow> ().BeginLoad ();
		}

		/// <summary>
		/// 填充数据
		/// </summary>
		/// <param name="servantdata"></param>
		public void FillData(ServantItemData servantdata)
		{
			if(servantdata == null)
			{
				servantJob.gameObject.SetActive(false);
				Info.SetActive(false);
				maskLabel.gameObject.SetActive(true);
				ShowMask(false);
				// An empty slot shows a black head and the not-set text, with the dark mask off.
				UIManager.Window<EnhanceWindow>().RequestLoad(iconPath + "UI_ItemIcon_HeadBlack.png", icon);
				maskLabel.text = Localization.Get("EnhanceMask_NotSetServant");
				return ;
			}
            servantJob.gameObject.SetActive(true);
			Info.SetActive(true);
			maskLabel.gameObject.SetActive(false);
			ShowMask(false);
			this.ShowServantInfo(servantdata);
			ServantAttrCfg servantCfg = ServantCfgHelper.Instance.GetAttrCfg (servantdata.class_id_);
			LocalPlayer localPlayer = DataProvider.SceneObjProvider.GetRealLocalPlayer();
		    // Total assist attributes are recalculated from the whole companion bag first, because
		    // the fight point below is computed from them.
		    CalcFunctionHelper.Instance.CalcTotalAssistData(localPlayer.FullPlayerData.servant_bag_data_.items_,
		                                                        localPlayer.TotalAssistAttrs);
			string fightPointStr = CalcFunctionHelper.Instance.GetServantFightPoint(servantdata, localPlayer.TotalAssistAttrs).ToString();
            servantFightPoint.text = "战斗力：" + fightPointStr;
            // The name is prefixed with the color code for the companion's quality.
            servantName.text = ColorCfgHelper.Instance.GetQualityColor((short)servantdata.quality_) + servantCfg.name_;
            servantLv.text = "等级：" + servantdata.level_.ToString();
            servantJob.spriteName = "UI_Panels_Jobs_" + servantCfg.job_;
        }

		/// <summary>
		/// 设置遮罩
		/// </summary>
		/// <param name="count">Count.</param>
        public void SetMask(int count)
        {
            servantJob.gameObject.SetActive(false);
            Info.SetActive(false);
            maskLabel.gameObject.SetActive(true);
			ShowMask(true);
			// count is the slot index, so the unlock level is looked up for slot count + 1: slot 2
			// asks GetLimitOpenLevel(3, 0).
			int openLevel = ServantCfgHelper.Instance.GetLimitOpenLevel(count + 1, 0);
			maskLabel.text = string.Format(Localization.Get("EnhanceMask_NotOpen"), openLevel);
        }
		#endregion
	}
}
