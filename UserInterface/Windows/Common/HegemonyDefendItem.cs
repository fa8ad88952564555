/*
 * Holds Inspector references for one building's defence card: labels for defender and
 * reinforcement counts, level and name, the lock and open containers, the lock text, the building
 * image, and the container of per-slot defender hint labels.
 */
using UnityEngine;
using CoreSystem.Basis;

namespace UserInterface.Windows.Common
{
    /// <summary>
    /// HegemonyDefendTemplate.FillData reads every field listed here, so each reference must be
    /// assigned.
    /// </summary>
    public class HegemonyDefendItem:MonoBehaviour
    {
        public UILabel defendHeroLabel = null;                 // 守将标签
        public UILabel reforceHeroLabel = null;                // 增援标签
        public UILabel buildingLevel = null;                   // 建筑等级
        public GameObject defHeroItemContainer = null;         // 守将itembox
        public GameObject defHeroItemLabelContainer = null;    // 守将标签提示物体
        public UILabel buildingName = null;                    // 建筑名称
        public GameObject lockStatus = null;                   // 锁定状态的容器
        public GameObject openStatus = null;                   // 开启状态的容器
        public UILabel lockLabel = null;                       // 锁定的标签文本
        public UITexture buildTexture = null;                  // 建筑图片

    }
}
