/*
 * Shows a clock of the estimated server time shifted by eight hours and, before the window opens,
 * shows the net totals of five spoil kinds and three produce item icons. OnLateUpdate adds up
 * frame time and rebuilds the clock label once a second has passed. GetServerTime estimates the
 * time from the login time plus seconds elapsed on the device. OnPreShow reads the local player's
 * battle records and the hegemony config once per show. It queues each icon with RequestLoad and
 * then starts the loads with BeginLoad.
 */
using System;
using UnityEngine;
using GameObj;
using GameObj.Configs;
using GameObj.Components;
using GameObj.Assistant;
using UserInterface.Data;
using UserInterface.Controls;
using UserInterface.Basis;
using UserInterface.Events;
using CoreSystem;


[AddComponentMenu("SylaNo/UIWindows/HegemonyRecordInfoWindow")]
public class HegemonyRecordInfoWindow : UIWindow
{
	/// <summary>
	/// Parent of the labels that OnPreShow fills with spoil totals.
	/// </summary>
	public GameObject label_container = null;
    /// <summary>
    /// Receives the formatted clock string on each refresh.
    /// </summary>
    public UILabel time_label = null;
    /// <summary>
    /// Seconds of frame time since the last clock refresh; it is reset to 0 after each refresh.
    /// </summary>
    private float elapse_t = 0;
    /// <summary>
    /// The three textures receive the icons of the items produced by BUILD_ZHENYUAN, BUILD_JINSHA
    /// and BUILD_MUCHANG, in that order.
    /// </summary>
    public UITexture _res1 = null; 
	public UITexture _res2 = null;
	public UITexture _res3 = null;
    /// <summary>
    /// Folder prefix; an item's icon_id_ and ".png" are appended to it to form the load path.
    /// </summary>
    private string iconPath = "Textures/UI/Icon/";
    /// <summary>
    /// Refreshes the clock label once per second rather than every frame.
    /// </summary>
    protected override void OnLateUpdate()
    {
        elapse_t += Time.deltaTime;
        if (elapse_t >= 1)
        {
            long curTime = GetServerTime();
            // Adds 28800 seconds (8 hours) to the estimated server time before conversion.
            long offsetTime = 28800;
            curTime += offsetTime;
            // Seconds are counted from the Unix epoch, so a curTime of 0 after the shift gives
            // 1970-01-01 08:00:00.
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // The epoch stays in UTC, so the shown time includes only the 8 hour shift and not the
            // device's own offset.

            DateTime now = startTime.AddSeconds(curTime);

            // Year is used as is; every other part is padded to two digits below.
            int nYear = now.Year;
            int nMoth = now.Month;
            int nDay = now.Day;
            int nHour = now.Hour;
            int nMinute = now.Minute;
            int nSecond = now.Second;

             
            string szYear = "";
            string szMonth = "";
            string szDay = "";
            string szHour = "";
            string szMin = "";
            string szSec = "";

            // Padding example: month 7 becomes "07" and month 12 stays "12"; the same pattern
            // repeats for day, hour, minute and second.
            if (nMoth < 10)
            {
                szMonth = "0" + nMoth.ToString();
            }
            else
            {
                szMonth = nMoth.ToString();
            }


            if (nDay < 10)
            {
                szDay = "0" + nDay.ToString();
            }
            else
            {
                szDay = nDay.ToString();
            }

            if (nHour < 10)
            {
                szHour = "0" + nHour.ToString();
            }
            else
            {
                szHour = nHour.ToString();
            }


            if (nMinute < 10)
            {
                szMin = "0" + nMinute.ToString();
            }
            else
            {
                szMin = nMinute.ToString();
            }

            if (nSecond < 10)
            {
                szSec = "0" + nSecond.ToString();
            }
            else
            {
                szSec = nSecond.ToString();
            }

            


            szYear =nYear.ToString ();

            // Shown as yyyy-MM-dd  HH:mm:ss, with two spaces between date and time.
            time_label.text = szYear+"-"+szMonth +"-"+szDay +"  "+szHour+":"+szMin+":"+szSec;
            // The time is recomputed from GetServerTime on every refresh, so dropping the leftover
            // fraction delays a tick but does not let the clock drift.
            elapse_t = 0;
        }

        // The base update runs every frame, whether or not the clock refreshed.
        base.OnLateUpdate();
    }
	
	/// <summary>
	/// Login time plus whole seconds since local login. For example, login time 1000,
	/// LocalLoginTime 20.0 and realtimeSinceStartup 25.6 give 1000 + 6 = 1006, because
	/// Convert.ToInt64 rounds the float difference to the nearest integer.
	/// </summary>
	private long GetServerTime()
	{
		LocalPlayer player = DataProvider.SceneObjProvider.GetRealLocalPlayer();
		
		return player.GetLoginTime() + Convert.ToInt64( Time.realtimeSinceStartup - DataProvider.EnvDataMgr.LocalLoginTime ) ;
	}

	/// <summary>
	/// Turns a second count into HH:MM:SS. For example, 45296 gives 12:34:56. Zero or negative
	/// input gives 00:00:00.
	/// </summary>
	private string ConvertTimeFormatCustom(long t)
	{
		if ( t <= 0 ) {
			return "00:00:00";
		}
		
		string sTime = "";
		
		// Hours are not wrapped at 24, so a day or more shows as 24 or higher.
		long h = t / 3600;
		if ( h < 10 ) {
			sTime += "0" + h.ToString();
		}
		else {
			sTime += h.ToString();
		}
		
		sTime += ":";
		
		long m =  t % 3600 / 60;
		
		if ( m < 10 ) {
			sTime += "0" + m.ToString();
		}
		else {
			sTime += m.ToString();
		}
		
		sTime += ":";
		
		
		// Taking the remainder by 3600 and then by 60 leaves the same value as t % 60.
		long s = t % 3600 % 60;
		
		
		if ( s < 10 ) {
			sTime += "0" + s.ToString();
		}
		else {
			sTime += s.ToString();
		}
		
		return sTime;
	}

	/// <summary>
	/// Totals the five spoil kinds over all battle records before showing the window: records of
	/// type 0 add, all others subtract.
	/// </summary>
	protected override void OnPreShow()
	{        
        // Labels are matched by child order; the container needs at least five labels, one per
        // spoil kind.
        UILabel[] labels = label_container.GetComponentsInChildren<UILabel>(true);
        // The spoils are read from the local player's full data on every show, so the totals
        // reflect the records present at that moment.
        HegemonyData hegemonydata=DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.hegemony_data_;
     
        // The totals are longs and start at 0, so with no records every label shows 0.
        long spoils1 = 0;
        long spoils2 = 0;
        long spoils3 = 0;
        long spoils4 = 0;
        long spoils5 = 0;
        // Trace: a type 0 record with key 0 worth 50 and a type 1 record with key 0 worth 80 leave
        // spoils1 at -30, which is then shown in red.
        for (int i = 0; i < hegemonydata.battle_record_.Count; i++)
        {
            if (hegemonydata.battle_record_[i].type_ == 0)
            {
                // A missing key in a record leaves that total unchanged.
                if (hegemonydata.battle_record_[i].spoils_.ContainsKey((sbyte)0))
                {
                    spoils1 +=hegemonydata.battle_record_[i].spoils_[(sbyte)0];
                }
                if (hegemonydata.battle_record_[i].spoils_.ContainsKey((sbyte)1))
                {
                    spoils2 +=hegemonydata.battle_record_[i].spoils_[(sbyte)1];
                }
                if (hegemonydata.battle_record_[i].spoils_.ContainsKey((sbyte)2))
                {
                    spoils3 += hegemonydata.battle_record_[i].spoils_[(sbyte)2];
                }
                if (hegemonydata.battle_record_[i].spoils_.ContainsKey((sbyte)3))
                {
                    spoils4 +=hegemonydata.battle_record_[i].spoils_[(sbyte)3];
                }

                if (hegemonydata.battle_record_[i].spoils_.ContainsKey((sbyte)4))
                {
                    spoils5 +=hegemonydata.battle_record_[i].spoils_[(sbyte)4];
                }
            }
            else
            {
                if (hegemonydata.battle_record_[i].spoils_.ContainsKey((sbyte)0))
                {
                    spoils1 -=hegemonydata.battle_record_[i].spoils_[(sbyte)0];
                }
                if (hegemonydata.battle_record_[i].spoils_.ContainsKey((sbyte)1))
                {
                    spoils2 -=hegemonydata.battle_record_[i].spoils_[(sbyte)1];
                }
                if (hegemonydata.battle_record_[i].spoils_.ContainsKey((sbyte)2))
                {
                    spoils3 -= hegemonydata.battle_record_[i].spoils_[(sbyte)2];
                }
                if (hegemonydata.battle_record_[i].spoils_.ContainsKey((sbyte)3))
                {
                    spoils4 -=hegemonydata.battle_record_[i].spoils_[(sbyte)3];
                }

                if (hegemonydata.battle_record_[i].spoils_.ContainsKey((sbyte)4))
                {
                    spoils5 -=hegemonydata.battle_record_[i].spoils_[(sbyte)4];
                }
            }
        }

        // A total of exactly 0 counts as non-negative and is shown without color.
        if (spoils1 >= 0)
        {
            labels[0].text = spoils1.ToString();
        }
        else
        {
            // Negative totals are wrapped in NGUI color tags so net losses show in red.
            labels[0].text = "[ff0000]" + spoils1.ToString() + "[-]";
        }

        if (spoils2 >= 0)
        {
            labels[1].text = spoils2.ToString();
        }
        else
        {
            labels[1].text = "[ff0000]" + spoils2.ToString() + "[-]";
        }

        if (spoils3 >= 0)
        {
            labels[2].text = spoils3.ToString();
        }
        else
        {
            labels[2].text = "[ff0000]" + spoils3.ToString() + "[-]";
        }

        if (spoils4 >= 0)
        {
            labels[3].text = spoils4.ToString();
        }
        else
        {
            labels[3].text = "[ff0000]" + spoils4.ToString() + "[-]";
        }

        if (spoils5 >= 0)
        {
            labels[4].text = spoils5.ToString();
        }
        else
        {
            labels[4].text = "[ff0000]" + spoils5.ToString() + "[-]";
        }

        sbyte powerType = 0;
        string iconPathname = "";
		powerType = (sbyte)BuildTypes.BUILD_ZHENYUAN;
		// The config maps a building type to the class ID of the item it produces; the item config
		// then supplies that item's icon_id_.
		int huangaonangId = (GameObj.Configs.HegemonyCfgHelper.Instance as HegemonyCfg).misc_data_.produce_item_class_id_[(sbyte)BuildTypes.BUILD_ZHENYUAN];
		ItemCfgDataHelper itemHelper1 = ItemCfgHelper.Instance.Get(huangaonangId);
		iconPathname = this.iconPath + itemHelper1.data.icon_id_;			
		// The path always starts with the icon folder, so this check always passes.
		if (iconPathname != "") {
			iconPathname += ".png";
			// Only queues the texture into _res1; the load starts at BeginLoad below.
			this.RequestLoad(iconPathname, this._res1);
		}
		
		sbyte powerType2 = 0;
		string iconPathname2 = "";		
		powerType2 = (sbyte)BuildTypes.BUILD_JINSHA;
		// Same lookup for the BUILD_JINSHA produce item, whose icon goes into _res2.
		int huangaonangId2 = (GameObj.Configs.HegemonyCfgHelper.Instance as HegemonyCfg).misc_data_.produce_item_class_id_[(sbyte)BuildTypes.BUILD_JINSHA];
		ItemCfgDataHelper itemHelper2 = ItemCfgHelper.Instance.Get(huangaonangId2);
		iconPathname2 = this.iconPath + itemHelper2.data.icon_id_;		
		if (iconPathname2 != "") {
			iconPathname2 += ".png";
			this.RequestLoad(iconPathname2, this._res2);
		}
		
		sbyte powerType3 = 0;
		string iconPathname3 = "";		
		powerType3 = (sbyte)BuildTypes.BUILD_MUCHANG;
		// Same lookup for the BUILD_MUCHANG produce item, whose icon goes into _res3.
		int huangaonangId3 = (GameObj.Configs.HegemonyCfgHelper.Instance as HegemonyCfg).misc_data_.produce_item_class_id_[(sbyte)BuildTypes.BUILD_MUCHANG];
		ItemCfgDataHelper itemHelper3 = ItemCfgHelper.Instance.Get(huangaonangId3);
		iconPathname3 = this.iconPath + itemHelper3.data.icon_id_;
		if (iconPathname3 != "") {
			iconPathname3 += ".png";
			this.RequestLoad(iconPathname3, this._res3);
		}
		// Starts the three icon loads queued above before the base show runs.
		BeginLoad();
        // The base show runs only after all labels are set and the loads have started.
        base.OnPreShow();
	}






}
