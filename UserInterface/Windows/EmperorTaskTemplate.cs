using CoreSystem.Assistant;
using GameCommon;
using GameData.DataDefs;
using UnityEngine;
using UserInterface.Basis;
using UserInterface.Controls;
using UserInterface.Data;

namespace UserInterface.Windows
{
    /// <summary>
    /// One list row: the views that FillData switches between, plus the task the row currently
    /// shows.
    /// </summary>
    [AddComponentMenu("SylaNo/UIElement/EmperorTaskTemplate")]
    public class EmperorTaskTemplate : UIDataSource
    {

        /// <summary>
        /// The window code here never reads this field.
        /// </summary>
        public ItemTypes itemType;

        /// <summary>
        /// 任务描述
        /// </summary>
        public UILabel taskDescLabel = null;
        /// <summary>
        /// 任务奖励物品名字
        /// </summary>
        public UILabel rewardItemNameLabel = null;
        /// <summary>
        /// 任务奖励物品数量
        /// </summary>
        public UILabel rewardItemCountLabel = null;
        /// <summary>
        /// 任务效果
        /// </summary>
        public UILabel taskResultLabel = null;
        /// <summary>
        /// 领取按钮
        /// </summary>
        public GameObject receiveButton = null;
        /// <summary>
        /// 已领取，已完成标记
        /// </summary>
        public GameObject alreadyButton = null;
        /// <summary>
        /// 前往目标
        /// </summary>
        public GameObject moveButton = null;
        /// <summary>
        /// 任务未开启
        /// </summary>
        public GameObject UnopenedButton = null;
        /// <summary>
        /// 条目是否已经完成标注
        /// </summary>
        public GameObject CompleteTexture = null;
        /// <summary>
        /// 条目未开启标注
        /// </summary>
        public GameObject UnopenedTexture = null;
        /// <summary>
        /// 数据
        /// </summary>
        public EmperorTaskData curTaskData = null;

    }
}
