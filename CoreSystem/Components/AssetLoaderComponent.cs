using System;
using System.Collections.Generic;
using CoreSystem.Asset;
using UnityEngine;

using PARAM_ASSETLOADERCOMPONENT = CoreSystem.Basis.Param2Handler<CoreSystem.Components.AssetLoaderComponent, UnityEngine.Object[]>;

namespace CoreSystem.Components
{
	/** $class
	 * Use this component to load asset and attack it into parent node.
	 */
	[AddComponentMenu("SylaNo/Basis/AssetLoaderComponent")]
	public class AssetLoaderComponent : MonoBehaviour
	{
		/** $property
		 * Gets or sets the loaded count.
		 */
		[SerializeField]
		private int m_LoadCount = 1;
		
		[SerializeField]
		private bool m_IsActive = true;
		
		/** $property
		 * Gets or sets the path of asset object.
		 */
		[SerializeField]
		private string m_AssetPath = string.Empty;
		
		/** $property
		 * Gets or sets the object to received event message.
		 */
		[SerializeField]
		private GameObject m_EventReceiver = null;
		
		/** $property
		 * Gets or sets the method to call once a object loaded. Default implemented is SendMessage, the loaded objects will be sent.
		 * The SendMessage will be not report error while receiver is missing. If you don't need message call leace event receiver and method to be null.
		 */
		[SerializeField]
		private string m_EventMethod = string.Empty;
		
		/** $property
		 * Gets or sets object loaded event.
		 */
		public event PARAM_ASSETLOADERCOMPONENT AssetLoadedEvent;
		
		static List<int> ms_PendingList = new List<int>();
		
		/** $property
		 * Gets value to identify weather has pending.
		 */
		public static bool HasPending {
			get { return ms_PendingList.Count != 0; }
		}
		/** $property
		 * Gets or sets pending completed event.
		 */
		public static event Basis.DefaultHandler PendingCompletedEvent;
		
		/** $function
		 * Use the AssetLoader to load asset at current.
		 */
		void Awake()
		{
			// An empty path loads nothing and adds no pending entry.
			if (m_AssetPath == string.Empty) return;
			int handleId = 0;
			
			// report result
			AssetEventHandler handler = null;
			// This global handler sees every load; the handle check keeps only this component's
			// request.
			handler = delegate(AssetEventArgs args) {
				// check result
				if (args.handleId != handleId) {
					return;
				}
				
				// remove event handler
				AssetManager.AssetLoadedEvent -= handler;
				AssetManager.AssetLoadFailedEvent -= handler;

				// remove pending object
				ms_PendingList.Remove(args.handleId);
				// The completed event fires when the last pending load anywhere finishes, not just
				// this one.
				if (ms_PendingList.Count == 0 && PendingCompletedEvent != null) PendingCompletedEvent();

				// check result
				if (args.results == null) return;

				// send message to receiver
				if (m_EventReceiver != null && m_EventMethod != string.Empty) {
					m_EventReceiver.SendMessage(m_EventMethod, args.results, SendMessageOptions.DontRequireReceiver);
				}

				// notify loaded event
				if (AssetLoadedEvent != null) AssetLoadedEvent(this, args.results);
			};
			
			// add event handler
			AssetManager.AssetLoadedEvent += handler;
			AssetManager.AssetLoadFailedEvent += handler;
			
			// apply asset load request.
			handleId = AssetManager.LoadObject(m_AssetPath, m_LoadCount, null, (args) => {
				// check result
				if (args.results == null) return;

				// attach result to parent
				for (int i = 0; i < args.results.Length; ++i) {
					UnityEngine.Object obj = args.results[i];
					// Only GameObject results are placed under the parent; other asset types are
					// skipped.
					if (obj == null || !(obj is GameObject)) continue;
					GameObject go = obj as GameObject;

					// store local transform
					CoreSystem.Assistant.CoreUtility.SaveLocalTransform(go.transform);

					// attach to parent
					CoreSystem.Assistant.CoreUtility.AttachChild(this.transform, go.transform);

					// normalize
					CoreSystem.Assistant.CoreUtility.NormalizeTransform(go.transform);
					
					// set active
					go.SetActive(m_IsActive);
				}
			});
			
			// add pending object
			ms_PendingList.Add(handleId);
		}
	}
}
