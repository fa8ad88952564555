/*
 * Holds the references for one transfer list row. CreatureTransEnergyTemplate.FillBindData fetches
 * it with GetComponent, shows one object of each select/unselect pair and puts the servant in
 * servantIcon's first UIGridItem.
 */
using UnityEngine;

namespace UserInterface.Windows
{
    /// <summary>
    /// 传功列表项的界面元素
    /// </summary>
    internal class TransEnergyListItemProvider : MonoBehaviour
    {
        public GameObject statusSelect = null;
        public GameObject statusUnSelect = null;
        public GameObject statusBackgroundSelect = null;
        public GameObject statusBackgroundUnSelect = null;
        public GameObject starList = null;
        public UILabel nameLabel = null;
        public UISprite qualitySprite = null;
        public GameObject servantIcon = null;
    }
}
