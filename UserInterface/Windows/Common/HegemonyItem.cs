using UnityEngine;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// View holder for one building's card of the building overview; fields are assigned in the
    /// editor and read by HegemonyBuildingTemplate.
    /// </summary>
    public class HegemonyItem : MonoBehaviour
    {
        public UISprite lockSprite = null;                     // 锁图标
        public UILabel lockLevel = null;                       // 开启等级文本
        public UISprite lockBackground = null;                 // 锁定的背景
        public GameObject lockStatus = null;                   // 锁定状态的容器
        public GameObject openStatus = null;                   // 开启状态的容器
        public UILabel itemName = null;                        // 建筑名称
        public UILabel defendAddLabel_1 = null;                // 守将统御加成
        public UILabel levelUpCost = null;                     // 升级所需木材
        public UILabel itemLevel = null;                       // 建筑等级
        public UISprite levelUpBtn = null;                     // 升级按钮
        public UIPlayTween _build_level_up = null;             // 升级特效
    }
}
