/*
 * One entry in a talk list. SetItemData stores the data, sets the label text according to the
 * element type, and then rebuilds an underline made of underscores to match the text width. A
 * click runs the element's events with a fresh EventParams, so SetItemData has to be called before
 * the entry is clicked.
 */
using System;
using GameObj;
using GameObj.Configs;
using UnityEngine;
using CoreSystem;
using CoreSystem.Assistant;
using UserInterface.Basis;

namespace UserInterface.Windows
{
	[AddComponentMenu("SylaNo/UIWindows/TalkListItem")]
	public class TalkListItem : UIDataSource
	{
		/// <summary>
		/// Set only through SetItemData, and read when the item is clicked.
		/// </summary>
		public TalkListItemData _itemData 
        { 
            get; 
            private set; 
        }
        /// <summary>
        /// Updated by the task item and task text elements; button elements leave it unchanged.
        /// </summary>
        public short _taskID
        {
            get;
            set;
        }
		
		public void SetItemData(TalkListItemData data)
		{
			_itemData = data;


            // An unsupported element type only logs a warning, so the label keeps its previous
            // text, but the underline is still rebuilt.
            switch (data._elemType)
            {
                case TalkElementTypes.BUTTON:
                    {
                        SetItemStr(data._elemBase as TalkElementBtn);
                    }
                    break;
                case TalkElementTypes.TASK_ITEM:
                    {
                        SetItemStr(data._elemBase as TalkElementTaskItem);
                    }
                    break;
                case TalkElementTypes.TASK_TEXT:
                    {
                        SetItemStr(data._elemBase as TalkElementTask);
                    }
                    break;
                default:
                    {
                        DebugHelper.LogWarning("TaskInfoComponent 中解析到 不在使用中的 TalkElementTypes ： " + data._elemType);
                    }
                    break;
            }

            UpdateLineLabel();
		}

        [UnityEngine.SerializeField]
        private UILabel _textLabel = null;
        [UnityEngine.SerializeField]
        private UILabel _lineLabel = null;

        private float m_defLineWidth = 0;

        private void Awake()
        {
            // The click handler is attached once in Awake, on this item's own GameObject.
            UIEventListener.Get(gameObject).onClick += OnClicked;

            if (_lineLabel != null)
            {
                // Stores the line label's printed width at Awake as the unit for the underline; if
                // no line label is assigned, the unit stays 0.
                m_defLineWidth = _lineLabel.printedSize.x;
            }
        }

        private void OnClicked(GameObject go)
        {
            GameObj.Configs.EventParams eventParam = new GameObj.Configs.EventParams();

            _itemData._elemBase.events.Execute(eventParam);
        }

        void SetItemStr(TalkElementTaskItem taskItemElem)
        {
            TaskDataHelper taskData = TaskCfgHelper.Instance.Get(taskItemElem.taskID);
            if (null == taskData)
            {
                // An unknown task id logs an exception and leaves both the label and _taskID
                // unchanged.
                DebugHelper.LogException(new Exception("TalkListItem 任务配置TaskID 错误" + taskItemElem.taskID));
                return;
            }
            
            _taskID = taskItemElem.taskID;

            _textLabel.text = taskData.data.name_;
           
        }

        void SetItemStr(TalkElementTask taskElem)
        {
            _taskID = taskElem.taskID;

            _textLabel.text = taskElem.text;
        }

        void SetItemStr(TalkElementBtn btnElem)
        {
            _textLabel.text = btnElem.text;
        }
        /// <summary>
        /// 根据位置设置 横线的长度
        /// </summary>
        void UpdateLineLabel()
        {
            // The underscore count is the text width divided by the stored unit, rounded. Example:
            // text 120 wide with a unit of 10 gives 12 underscores.
            int repeatCount = Mathf.RoundToInt(_textLabel.printedSize.x / m_defLineWidth);

		    string str = "";
		    for(int i = 0 ; i < repeatCount ; ++i)
		    {
		    	str += "_";
		    }

		    _lineLabel.text = str;
        }
	}
}
