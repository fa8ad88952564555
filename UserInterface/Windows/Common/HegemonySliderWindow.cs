using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// 霸业建筑: the four buildings' panels (帅印, 校场, 骑卫, 书院) as the rows of one list
    /// (HegemonySliderDataProvider), shown from the building asked for (its HegemonyBuildingType).
    /// Refresh binds the rows again from the hegemony data.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/HegemonySliderWindow")]
    public sealed class HegemonySliderWindow : UIWindow
    {
        public UIListView listView = null;

        protected override void OnRefresh()
        {
            sbyte buildType = (sbyte)requestDataArray[0];
            listView.Refresh(buildType - 1, 4);
            base.OnRefresh();
        }
    }
}
