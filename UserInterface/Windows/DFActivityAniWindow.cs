/*
 * Plays the floor-by-floor climb animation for the tower activity. OnRefresh reads the destination
 * floor, builds or reuses one cell per floor, and rewinds tweens, alphas and scroll. OnUpdate
 * waits just over two seconds, then starts the first cell's tween. Each later OnFinishAnimation
 * call moves to the next cell and scrolls the view down five floors at a time, until the
 * destination cell shows its pass effect and the continue button. OnFinishMatchBtn remembers the
 * reached floor so the next refresh can scroll back, then opens the reward window.
 */
using UnityEngine;
using System.Collections.Generic;
using GameObj.Configs;
using UserInterface.Basis;
using UserInterface.Events;
using GameObj;
using UserInterface.Controls;
using GameObj.Assistant;

namespace UserInterface.Windows
{
	public class DFActivityCell : MonoBehaviour
	{
		public UIPlayTween 	play_tween 	= null;					//特效缓动
		public UILabel 		layer 		= null;					//层数
		public GameObject 	pass_animation = null;				//特效节点
		public UISprite 	tex1 		= null;					//贴图一
		public UISprite 	tex2 		= null;					//贴图二
		public UISprite 	tex3 		= null;					//贴图三
		public GameObject 	pass_obj 	= null;					//左边的未通行贴图节点
		public GameObject 	hero_obj 	= null;					//英雄节点
	}
    /// <summary>
    /// 物魔两界通天塔音效特效窗口
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/DFActivityAniWindow")]
    public sealed class DFActivityAniWindow : UIWindow
    {
		public GameObject 		cell_obj  		= null;				//预制物
		public DFActivityAniGainWindow _gain_template = null;		//奖惩界面

		/// <summary>
		/// stop_layer, pre_layer, _index and the flags are shared between OnRefresh, OnUpdate and
		/// OnFinishAnimation. _index is the zero-based cell now playing.
		/// </summary>
		private int 			stop_layer 	= 0;					//目的层
		private int 			pre_layer 	= 0;					//保存上次的层
		private bool 			isRun 		= false;				//是否开始运行
		private List<GameObject> cell 	    = new List<GameObject>();//单元格列表
		private int 			_index 	 	= 0;					//层数计数
		private bool 			isScroll 	= false;				//是否开始滚动
		private bool 			isEnd 		= false;				//特效播放完毕
		private bool 			isProcess 	= false;				//触发过程
		public GameObject 		scroll_obj 	= null;					//滚动条节点
		public GameObject 		btn_obj 	= null;					//继续物魔两界按钮
		public UIScrollView 	_view 		= null;					//滚动条
		private Vector3 		start_position = Vector3.zero;		//起始位置
		private float 			v0 		= 15f;						//初始速度
		private float 			elapse 		= 0f;					//像素距离

		protected override bool OnPrepared()
		{
			return base.OnPrepared();
		}
		
		protected override void OnShutdown() {
			base.OnShutdown();
		}
		
		protected override void OnUpdate() {

			if(isRun)
			{
				// elapse accumulates seconds of frame time. Once it passes 2, isRun is cleared, so
				// the first tween starts only once per refresh.
				elapse += Time.deltaTime;
				if(elapse > 2f)
				{
					elapse = 0f;
					isRun = false;

					// cell_obj is also cell[0], so this starts the first floor.
					DFActivityCell temp = cell_obj.GetComponent<DFActivityCell>();
					temp.play_tween.Play(true);
				}
			}
			base.OnUpdate();
		}

		void FixedUpdate()
		{

		}

		/// <summary>
		/// 开始动画
		/// </summary>
		public void StartAnimation()
		{
		}

		/// <summary>
		/// 停止动画
		/// </summary>
		public void StopAnimation()
		{
		}

		void OnFinishMatchBtn(UIEventDispatcher sender)
		{
			// Saved so the next OnRefresh knows how many five-floor scroll steps to undo.
			pre_layer = stop_layer;
			Hide();
			UserInterface.Basis.UIManager.Show<HegemonyMatchRewardWindow>(new object[] { (short)stop_layer });

		}
		protected override void OnPreShow()
		{       
			base.OnPreShow();
		}
		
		protected override void OnRefresh() 
		{

			// requestDataArray[0] must hold a boxed int; unboxing any other type throws.
			stop_layer 	= (int)requestDataArray[0];
			_gain_template.gameObject.SetActive(false);
			btn_obj.SetActive(false);

            // The cells are built one per floor up to this stop_layer, each 220 units above the
            // previous; later refreshes reuse them and add only the floors still missing.
            if (cell.Count == 0) cell.Add(cell_obj);
            for (int i = cell.Count; i < stop_layer; ++i)
            {
                GameObject temp_cell = (GameObject.Instantiate(cell_obj)) as GameObject;
                Vector3 pos = new Vector3(cell[i - 1].transform.localPosition.x, cell[i - 1].transform.localPosition.y + 220, cell[i - 1].transform.localPosition.z);
                temp_cell.transform.parent = cell_obj.transform.parent;
                temp_cell.transform.localPosition = pos;
                temp_cell.transform.localScale = new Vector3(1f, 1f, 1f);
                cell.Add(temp_cell);
                DFActivityCell temp = temp_cell.GetComponent<DFActivityCell>();
                temp.layer.text = (i + 1).ToString() + "层";
            }
            if (_view == null)
            {
                // A null _view marks the first run, so there is nothing to rewind yet.
                _view = scroll_obj.AddComponent<UIScrollView>();
                _index = 0;
                isRun = true;
                isEnd = false;
                elapse = 0f;

            }
            else
            {
                UITweener[] temp = GetComponentsInChildren<UITweener>(true);
                for(int i = 0; i < temp.Length; ++i) temp[i].ResetToBeginning();

                for(int i = 0; i < cell.Count; ++i)
                {
                    DFActivityCell cellTemp = cell[i].GetComponent<DFActivityCell>();
                    cellTemp.tex1.alpha = 0f;
                    cellTemp.tex2.alpha = 0f;
                    cellTemp.tex3.alpha = 0f;
                }

                // Undoes the previous run's scrolling. With pre_layer 12, the view scrolled down
                // at _index 5 and 10, and k = 2 moves it back up 2 × 5 × 220 = 2200 units.
                int k = pre_layer/5;
                _view.MoveRelative(new Vector3(0f ,k * 5 *220f , 0f));
                _index = 0;
                isRun = true;
                isEnd = false;
                elapse = 0f;
            }
			

			base.OnRefresh();

		}

        //特效播完过程监听
		public void OnFinishAnimation()
		{
			if(!isEnd)
			{
				// Clamped so repeated calls never pass the last built cell.
				_index = Mathf.Min(_index + 1, stop_layer - 1);
				if(_index == stop_layer - 1)		//到达目的层
				{
					// A destination whose index is a multiple of 5 (stop_layer 6, 11, …) still
					// needs the five-floor scroll, because the else branch never runs for it; 1100
					// is five cells of 220 units. With stop_layer 1, the index stays 0 and no
					// scroll happens.
					if(stop_layer % 5 == 1 && _index != 0)
					{
						_view.MoveRelative(new Vector3(0f ,-1100 , 0f));
					}
					
					DFActivityCell temp = cell[_index].GetComponent<DFActivityCell>();
					temp.pass_animation.SetActive(true);
					temp.pass_obj.SetActive(false);
					btn_obj.SetActive(true);
					// isEnd makes any further calls do nothing until the next refresh.
					isEnd = true;
					temp.play_tween.Play(true);
				}
				else
				{
                    //整除
					if(_index % 5 == 0 && _index != 0)
					{
						_view.MoveRelative(new Vector3(0f ,-1100 , 0f));
					}

					DFActivityCell temp = cell[_index].GetComponent<DFActivityCell>();
					temp.play_tween.Play(true);
					
				}
			}
		}

		protected override bool OnInitialized() 
		{ 
			return base.OnInitialized(); 
		}
		
		protected override void OnLoaded() { 
			base.OnLoaded(); 
		}

    }
}
