/*
 * Binds one row of the hegemony record list from HegemonyRecordTemplate._list at the row's index.
 * The row shows a timestamp, a sentence naming the opponent, the point change, three spoils
 * amounts, a preview toggle and two resource icons. Record type 0 and all other types differ in
 * wording, colours, number signs and which preview object is shown. The icons are queued on the
 * HegemonyWindow and started by one BeginLoad at the end of each bind.
 */
using GameData;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using UserInterface.Events;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows.Common
{
    class HegemonyRecordDataProvider : UIListViewItem
    {
        /// <summary>
        /// Its UILabels, in child order, hold the point change (label 0) and the spoils for keys 1,
        /// 2 and 3 (labels 1–3), so at least four labels are needed.
        /// </summary>
        public GameObject 		labelContainer = null;

		public UILabel 			desc_label = null;
		public UITexture res_1 = null;
		public UITexture res_2 = null;
		public UITexture res_3 = null;
		public UIButtonControl _btn_1 = null;

		public GameObject preview_enable = null;
		public GameObject preview_disable = null;
        [HideInInspector]
        public long playerID = 0;

		/// <summary>
		/// Folder prefix for icon textures; each load path is this prefix, then the item's
		/// icon_id_, then ".png".
		/// </summary>
		string iconPath = "Textures/UI/Icon/";

        public override void Initialize(UIListView listView, GameObject go)
        {
        }
        public override bool BindData(GameObject go, int index)
        {
            if (go != null)
            {

				UILabel[] labels = labelContainer.GetComponentsInChildren<UILabel> (true);

				HegemonyData data = UserInterface.Data.DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.hegemony_data_;

				// ToLocalTime leaves a Local-kind epoch unchanged, so adding time_ seconds gives
				// the UTC clock reading with no device time zone applied. The extra 8 hours then
				// give a fixed UTC+8 display. For example, time_ 86399 becomes 1970-01-01 23:59:59
				// and then 1970-01-02 07:59:59.
				System.DateTime startTime = new System.DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Local);
				startTime = startTime.ToLocalTime();

				startTime = startTime.AddSeconds(HegemonyRecordTemplate._list[index].time_);
				startTime = startTime.AddHours(8);
				
				playerID = HegemonyRecordTemplate._list[index].target_guid_;
				int year = startTime.Year;
				int moth = startTime.Month;
				int day = startTime.Day;
				// The 8 hours are added to the time above, so they carry into the date.
				int hour = startTime.Hour;
				int min = startTime.Minute;
				int second = startTime.Second;
				string year_str = "";
				string moth_str = "";
				string day_str = "";
				string hour_str = "";
				string min_str = "";
				string second_str = "";
				// Month, day, hour, minute and second are padded to two digits; the year is
				// printed as it is.
				if (moth < 10) 
				{
					moth_str = "0"+moth.ToString ();
				}
				else
				{
					moth_str = moth.ToString ();
				}

				if (day < 10) 
				{
					day_str = "0" + day.ToString ();
				}
				else
				{
					day_str = day.ToString ();
				}


				if (hour < 10) 
				{
					hour_str = "0" +hour.ToString ();
				}
				else
				{
					hour_str = hour.ToString ();
				}

				if (min < 10) 
				{
					min_str = "0" + min.ToString ();
				}
				else
				{
					min_str = min.ToString ();
				}

				if (second < 10) 
				{
					second_str = "0" + second.ToString ();
				}
				else
				{
					second_str = second.ToString ();
				}

				year_str = year.ToString ();
				// Type 0 rows use the text for the player taking from the target, with the name in
				// NGUI green markup. The point change is shown as an absolute value in white, and
				// a spoils key missing from spoils_ shows as 0.
				if(0 == HegemonyRecordTemplate._list[index].type_)
				{
					desc_label.text = year_str + "-" + moth_str + "-" + day_str + "  " + hour_str + ":" + min_str + ":" + second_str +  "         你抢夺了[00ff00]" +  HegemonyRecordTemplate._list[index].target_name_ + "[-]";
					labels[0].text = System.Math.Abs(HegemonyRecordTemplate._list[index].change_point_).ToString();

					 labels[0].color = Color.white;
					if(HegemonyRecordTemplate._list[index].spoils_.ContainsKey(1))
					{
						labels[1].text = HegemonyRecordTemplate._list[index].spoils_[1].ToString();
					}
					else
					{
						labels[1].text = "0";
					}


					if(HegemonyRecordTemplate._list[index].spoils_.ContainsKey(2))
					{
						labels[2].text = HegemonyRecordTemplate._list[index].spoils_[2].ToString();
					}
					else
					{
						labels[2].text = "0";
					}

					if(HegemonyRecordTemplate._list[index].spoils_.ContainsKey(3))
					{
						labels[3].text = HegemonyRecordTemplate._list[index].spoils_[3].ToString();
					}
					else
					{
						labels[3].text = "0";
					}
					// Type 0 rows show preview_disable and hide preview_enable; other types do the
					// reverse.
					preview_disable.SetActive(true);
					preview_enable.SetActive(false);
				}
				else
				{
					desc_label.text = year_str + "-" + moth_str + "-" + day_str + "  " + hour_str + ":" + min_str + ":" + second_str +  "         你被[00ff00]" +  HegemonyRecordTemplate._list[index].target_name_ + "[-]抢夺了";
					// Other types put a minus sign in front of change_point_ as stored and turn
					// the label red. Each spoils amount is wrapped in [ff0000]…[-] colour tags
					// with a leading minus.
					labels[0].text = "-"+HegemonyRecordTemplate._list[index].change_point_.ToString();
					labels[0].color = Color.red;
					if(HegemonyRecordTemplate._list[index].spoils_.ContainsKey(1))
					{
						labels[1].text = "[ff0000]-" + HegemonyRecordTemplate._list[index].spoils_[1].ToString()+"[-]";
					}
					else
					{
						labels[1].text = "[ff0000]0[-]";
					}


					if(HegemonyRecordTemplate._list[index].spoils_.ContainsKey(2))
					{
						labels[2].text = "[ff0000]-" + HegemonyRecordTemplate._list[index].spoils_[2].ToString()+"[-]";
					}
					else
					{
						labels[2].text = "[ff0000]0[-]";
					}
					
					if(HegemonyRecordTemplate._list[index].spoils_.ContainsKey(3))
					{
						labels[3].text = "[ff0000]-" + HegemonyRecordTemplate._list[index].spoils_[3].ToString()+"[-]";
					}
					else
					{
						labels[3].text = "[ff0000]0[-]";
					}
					preview_disable.SetActive(false);
					preview_enable.SetActive(true);
				}

				// produce_item_class_id_ is indexed by currency type. The WEI_WANG item's icon
				// goes into res_2 and the BING_LI item's icon into res_3, and a class id with no
				// item config loads nothing.
				int class_id = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[(sbyte)_eCurrencyType.WEI_WANG];
				ItemCfgDataHelper item_data = ItemCfgHelper.Instance.Get (class_id);
				if(null != item_data)
				{
					string path = iconPath + item_data.data.icon_id_;
					path += ".png";
					UIManager.Window<HegemonyWindow>().RequestLoad (path, res_2);
				}


				int class_id_1 = HegemonyCfgHelper.Instance.misc_data_.produce_item_class_id_[(sbyte)_eCurrencyType.BING_LI];
				ItemCfgDataHelper item_data_1 = ItemCfgHelper.Instance.Get (class_id_1);
				if(null != item_data_1)
				{
					string path = iconPath + item_data_1.data.icon_id_;
					path += ".png";
					UIManager.Window<HegemonyWindow>().RequestLoad (path, res_3);
				}
				// Starts the loads requested above; this runs on every bind, once for each row.
				UIManager.Window<HegemonyWindow>().BeginLoad ();



            }
            return true;
        }
    }
}
