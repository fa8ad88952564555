/*
 * Fills the hegemony battle-record list. Flush copies the local player's battle records, orders
 * them by time_ from largest to smallest into the static _list, and sets the list view's row
 * count. Pressing a row raises a detail request with that row's playerID. The battle-info button
 * opens HegemonyRecordInfoWindow.
 */
using GameObj;
using System.Collections.Generic;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Windows.Common;


[AddComponentMenu("SylaNo/UIElement/HegemonyRecordTemplate")]
public class HegemonyRecordTemplate : UIDataSource
{
    public UIListView list_view = null;
    private string iconPath = "Textures/UI/Icon/";
    public static List<BattleRecord> _list = new List<BattleRecord>();
    public void Init()
    {        
    }

    public void Show(bool flag)
    {
        if (this.gameObject.activeSelf != flag)
        {
            this.gameObject.SetActive(flag);
        }
    }

    public void Flush()
    {
        List<BattleRecord> remaining = new List<BattleRecord>();
        List<BattleRecord> sorted = new List<BattleRecord>();
        remaining.Clear();
        sorted.Clear();
        remaining.AddRange(DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.hegemony_data_.battle_record_);

        int l = remaining.Count;

        // This is a selection sort, so n records take n passes. Each pass scans what is left for
        // the record with the greatest time_, appends it to sorted and removes it. Example: times
        // 5, 9, 7 come out as 9, 7, 5. The scan starts from a fresh record whose time_ is 0, so
        // only a record with time_ above 0 can replace it.
        for (int j = 0; j < l; j++)
        {
            BattleRecord temp = new BattleRecord();
            temp.time_ = 0;
            for (int i = 0; i < remaining.Count; i++)
            {
                if(remaining[i].time_>temp.time_)
                {
                    temp = remaining[i];
                }
            }

            sorted.Add(temp);
            remaining.Remove(temp);
        
        }
        // _list is cleared before it is refilled, so records from an earlier Flush do not remain.
        _list.Clear();
        _list.AddRange(sorted);
        // The row count is read again from the player's record list, which is the same source that
        // was copied into _list.
        list_view.Count = DataProvider.SceneObjProvider.GetRealLocalPlayer().FullPlayerData.hegemony_data_.battle_record_.Count;
    }

    private void OnPressCheck(UIEventDispatcher sender, GameObject go)
    {
        HegemonyRecordDataProvider data_provider = go.GetComponent<HegemonyRecordDataProvider>();
        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COMMIT_HEGEMONY_DETAIL_DATA,
         new object[] { data_provider.playerID });
    }

    private void OnPressBattleInfo(UIEventDispatcher sender)
    {        
        UIManager.Show<HegemonyRecordInfoWindow>();       
    }

}
