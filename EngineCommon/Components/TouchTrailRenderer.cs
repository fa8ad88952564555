/*
 * Shows a trail that follows each sliding finger and a short-lived marker at each tap, placed in
 * the world through a render camera. Awake builds fixed pools of five trails and five markers from
 * the serialized templates, with each template itself filling slot 0. It parents them here and
 * subscribes to InputManager's touch events; OnDestroy removes those subscriptions. Each touch's
 * id indexes straight into the pools. A new touch whose pick-camera ray hits a collider gets no
 * effect. Releasing a touch fades its trail and sends OnActivate(false) to both effects.
 */
using UnityEngine;
using System.Collections.Generic;
using CoreSystem.Components;

using EngineCommon.Assistant;
using EngineCommon.Basis;

using CoreSystem.Basis;

namespace EngineCommon.Components
{
	/// <summary>
	/// 触屏轨迹渲染器。
	/// </summary>
	[AddComponentMenu("SylaNo/Components/TouchTrailRenderer")]
	public class TouchTrailRenderer : ComponentBase
	{
		/// <summary>
		/// 拾取时实际使用的摄像机。
		/// </summary>
		[SerializeField]
		private Camera m_PickCamera = null;
		
		/// <summary>
		/// 渲染时实际使用的摄像机。
		/// </summary>
		[SerializeField]
		private Camera m_RenderCamera = null;
		
		/// <summary>
		/// 触摸模板。
		/// </summary>
		[SerializeField]
		private TrailComponent m_TrailTemplate = null;

		/// <summary>
		/// 触点模板。
		/// </summary>
		[SerializeField]
		private LifeComponent m_TouchTemplate = null;
		
		/// <summary>
		/// 拖尾效果渐隐时间。
		/// </summary>
		[SerializeField]
		private float m_TrailFadeOutTime = 0.1f;
		
		/// <summary>
		/// 手指个数。
		/// </summary>
		private const int maxTouchCount = 5;
		
		/// <summary>
		/// 封装物体。
		/// </summary>
		private List<TrailComponent> m_FingerTrailList = new List<TrailComponent>();
		
		/// <summary>
		/// 封装特效。
		/// </summary>
		private List<LifeComponent> m_TouchObjectList = new List<LifeComponent>();
		
		protected override void Awake()
		{
			base.Awake();
			
			if (m_TrailTemplate != null)
			{
				// The template becomes slot 0, so the loop below adds only maxTouchCount-1 clones.
				m_FingerTrailList.Add(m_TrailTemplate);
				
				//生成子组件并复制基础数据
				transform.AttachChild(m_TrailTemplate.transform);
				m_TrailTemplate.transform.NormalizeTransform();
				//每次播放完毕后关闭物体
				m_TrailTemplate.StopEvent += delegate() 
				{
					// Finishing only deactivates the object, so it stays in the list for reuse.
					m_TrailTemplate.gameObject.SetActive(false);
				};
			
				while (m_FingerTrailList.Count < maxTouchCount)
				{
					// Instantiating a component clones its whole GameObject and returns that
					// component on the copy.
					TrailComponent trail = GameObject.Instantiate(m_TrailTemplate) as TrailComponent;
					// Copying the name keeps clones free of the "(Clone)" suffix Unity appends.
					trail.name = m_TrailTemplate.gameObject.name;
					transform.AttachChild(trail.transform);
					trail.transform.NormalizeTransform();
					m_FingerTrailList.Add(trail);
					// The closure captures this iteration's own trail, because the variable is
					// declared inside the loop.
					trail.StopEvent += delegate() 
					{
						trail.gameObject.SetActive(false);
					};
					trail.gameObject.SetActive(false);
				}
			}

			if (m_TouchTemplate != null)
			{
				m_TouchObjectList.Add(m_TouchTemplate);
				
				transform.AttachChild(m_TouchTemplate.transform);
				m_TouchTemplate.transform.NormalizeTransform();
				// The original lifetime is read once. Each marker's destroy callback restores it
				// and only deactivates the object, so a reused marker starts with the full
				// lifetime again.
				float lifeTime = m_TouchTemplate.lifeTime;
				m_TouchTemplate.destroyMethod = delegate(GameObject go) 
				{
					m_TouchTemplate.lifeTime = lifeTime;
					m_TouchTemplate.gameObject.SetActive(false);
				};
			
				while (m_TouchObjectList.Count < maxTouchCount)
				{
					LifeComponent touch = GameObject.Instantiate(m_TouchTemplate) as LifeComponent;
					touch.name = m_TouchTemplate.name;
					transform.AttachChild(touch.transform);
					touch.transform.NormalizeTransform();
					m_TouchObjectList.Add(touch);
					touch.gameObject.SetActive(false);
					touch.lifeTime = lifeTime;
					touch.destroyMethod = delegate(GameObject go) 
					{
						touch.lifeTime = lifeTime;
						touch.gameObject.SetActive(false);
					};
				}
			}
			
			// With no render camera set, Camera.main is used; the pick camera falls back to
			// Camera.main separately in each handler.
			if (m_RenderCamera == null)
			{
				m_RenderCamera = Camera.main;
			}
			
			// Each subscription is paired with a removal in OnDestroy.
			InputManager.Instance.MultiClickEvent += OnMultiClick;
			InputManager.Instance.SlidingEvent += OnSliding;
			InputManager.Instance.HoldingEvent += OnHolding;
			InputManager.Instance.UpEvent += OnUp;
		}

        protected override void OnDestroy()
        {
            base.OnDestroy();

            InputManager.Instance.MultiClickEvent -= OnMultiClick;
            InputManager.Instance.SlidingEvent -= OnSliding;
            InputManager.Instance.HoldingEvent -= OnHolding;
            InputManager.Instance.UpEvent -= OnUp;
        }
		
		/// <summary>
		/// Handles each released touch. info.id is used directly as an index into both pools, so it
		/// must lie in 0..4.
		/// </summary>
		private void OnUp(List<PositionInfo> args)
		{
			if (m_FingerTrailList.Count != 0)
			{
				for (int i=0; i<args.Count; i++)
				{
					PositionInfo info = args[i];
					m_FingerTrailList[info.id].FadeOut(m_TrailFadeOutTime);
					m_FingerTrailList[info.id].BroadcastMessage("OnActivate", false, SendMessageOptions.DontRequireReceiver);
				}
			}
			
			if (m_TouchObjectList.Count != 0)
			{
				for (int i=0; i<args.Count; i++)
				{
					PositionInfo info = args[i];
					m_TouchObjectList[info.id].BroadcastMessage("OnActivate", false, SendMessageOptions.DontRequireReceiver);
				}
			}
		}
		
		/// <summary>
		/// Holding a touch changes nothing here.
		/// </summary>
		private void OnHolding(List<PositionInfo> args)
		{
			
		}
		
		private void OnSliding(List<PositionInfo> args)
		{
			if (m_FingerTrailList.Count == 0)
			{
				return;
			}
			
			Camera cam = m_PickCamera;
            if (cam == null)
            {
                cam = Camera.main;
            }
			// The ray length is the camera's depth range; for example, near 0.3 and far 1000 give
			// 999.7.
			float maxDistance = cam.farClipPlane-cam.nearClipPlane;
			
			for (int i=0; i<args.Count; i++)
			{
					// A touch counts as new only on the frame it began and while it is not flagged
					// as staying. Every other call just moves the trail to the current point.
					PositionInfo info = args[i];
					TrailComponent trailObj = m_FingerTrailList[info.id];
					
					//首次按下
					if ((!info.stay) && info.frame == Time.renderedFrameCount)
					{
						//UI不生成拖尾
						Ray r = cam.ScreenPointToRay(info.current);
						// A hit on any layer the pick camera renders skips this touch, so presses
						// over UI or scene colliders get no trail.
						if (Physics.Raycast(r, maxDistance, cam.cullingMask))
						{
							continue;
						}
						
						//正式出现点击特效
						trailObj.transform.position = RealPos(info.start);
						trailObj.Stop();
						trailObj.gameObject.SetActive(true);
						trailObj.BroadcastMessage("OnActivate", true, SendMessageOptions.DontRequireReceiver);
						trailObj.FadeIn(0.1f);
					}
					//滑动移动位置
					else
					{
						trailObj.transform.position = RealPos(info.current);
					}
			}
		}
		
		/// <summary>
		/// A touch counts as a new tap whenever its frame is the current one, whatever its stay
		/// flag.
		/// </summary>
		private void OnMultiClick(List<PositionInfo> args)
		{
			if (m_TouchObjectList.Count == 0)
			{
				return;
			}
			
			Camera cam = m_PickCamera;
            if (cam == null)
            {
                cam = Camera.main;
            }
			float maxDistance = cam.farClipPlane-cam.nearClipPlane;
			
			for (int i=0; i<args.Count; i++)
			{
					PositionInfo info = args[i];
					LifeComponent touch = m_TouchObjectList[info.id];
					
					//首次按下
					if (info.frame == Time.renderedFrameCount)
					{
						//UI不生成拖尾
						Ray r = cam.ScreenPointToRay(info.current);
						// The same collider test as in OnSliding: a tap over anything the pick
						// camera renders shows no marker.
						if (Physics.Raycast(r, maxDistance, cam.cullingMask))
						{
							continue;
						}
						
						//正式出现点击特效
						touch.gameObject.SetActive(true);
						touch.BroadcastMessage("OnActivate", true, SendMessageOptions.DontRequireReceiver);
						touch.transform.position = RealPos(info.current);
					}
			}
		}
		
		/// <summary>
		/// ScreenToWorldPoint reads z as the distance in world units from the render camera, so the
		/// input's z decides how deep the effect is placed.
		/// </summary>
		private Vector3 RealPos(Vector3 pos)
		{
			return m_RenderCamera.ScreenToWorldPoint(pos);
		}
	}
}
