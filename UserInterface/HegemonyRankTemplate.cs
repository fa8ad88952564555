/*
 * Drives the hegemony ranking panel. Flush requests the rank list through a UI event carrying
 * (sbyte)20 and RankComponent.Time_Hegemony. Pressing a row raises a detail request for that row's
 * player. Show calls SetActive only when the active state would actually change.
 */
using GameObj;
using GameObj.Components;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Data;
using UserInterface.Controls;
using UserInterface.Events;
using UserInterface.Windows.Common;

[AddComponentMenu("SylaNo/UIElement/HegemonyRankTemplate")]
public class HegemonyRankTemplate : UIDataSource
{
    public static bool isOpen = false;
    public UIListView list_view = null;

    public UILabel _my_rank = null;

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
    public void UpdateFlush()
    {

    }

    public void Flush()
    {
        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.UPDATE_RANK_LIST,
        new object[] { (sbyte)20, RankComponent.Time_Hegemony });
    }

    private void OnPressCheck(UIEventDispatcher sender, GameObject go)
    {
        // The pressed row must carry a HegemonyRankDataProvider, and its playerID is the only
        // payload of the detail event.
        HegemonyRankDataProvider data_provider = go.GetComponent<HegemonyRankDataProvider>();
        UiEventsDispatcher.Instance.RaiseEvent(UiEventTypes.COMMIT_HEGEMONY_DETAIL_DATA,
         new object[] { data_provider.playerID });

        
    }
}
