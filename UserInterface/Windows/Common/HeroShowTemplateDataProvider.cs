using System.Collections.Generic;
using UnityEngine;
using UserInterface.Controls;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// A row of HeroShowTemplate's list: the servant of the same index in classidArray, which the
    /// employ and seek replies fill before they size the list.
    /// </summary>
    public class HeroShowTemplateDataProvider : UIListViewItem
    {
        public static List<ServantEmployOutData> classidArray = new List<ServantEmployOutData>();

        public UIGridItem _item = null;

        public override bool BindData(GameObject go, int index)
        {
            ServantItemData data = new ServantItemData();
            data.class_id_ = classidArray[index].class_id_;
            _item.ShowName(true);
            _item.ShowServantInfo(data, 0);
            return true;
        }
    }
}
