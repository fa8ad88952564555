/*
 * Spawns visual effects for this GameObject. Each effect is either hung under a named child
 * transform (a pendant) or placed in world space under a ground parent. The effect object comes
 * from EffectPoolManager when it has a pooled instance. Otherwise it comes from an AssetManager
 * load, whose completion arrives through the global AssetLoadedEvent and is matched against
 * m_LoadingList. Both paths end in ProcessAssetLoaded, which wraps the object in a node from the
 * static wrapper pool and records it in m_EffectMap and in the pendant or ground list. Stop
 * returns objects and wrappers to their pools, and Update stops any effect whose wrapper has lost
 * all its children.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using CoreSystem.Basis;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using CoreSystem.App;
using Assistant = EngineCommon.Assistant;
using Basis = EngineCommon.Basis;
using Components = EngineCommon.Components;
using CoreSystem.Components;

namespace EngineCommon.Components
{
	[AddComponentMenu( "SylaNo/Components/EffectComponent" )]
	public sealed class EffectComponent : Components.ComponentBase
	{
        //------------------------------------------------------------------
        // 成员

        public int colliderGroup = 0; // 碰撞组
		/// <summary>
		/// Resolved with LayerMask.NameToLayer, which gives -1 for an unknown name, so this must
		/// name a layer defined in the project.
		/// </summary>
		public string layerName = "Effect"; // GameObject层
		/// <summary>
		/// Looked up with GameObject.Find in Awake; a root created because none was found gets an
		/// ImmortalComponent.
		/// </summary>
		public string effectScenePath = "_Effects"; // 场景中特效根节点对象名
		public string groundSceneName = "Grounds"; // 场景中地表特效根节点对象名

		/// <summary>
		/// Returned for an empty path or when AssetManager refuses the load, so callers should test
		/// for it before keeping the id.
		/// </summary>
		public const uint invalidId = 0; // 特效操作返回的无效特效编号
		/// <summary>
		/// Handle ids of loads still in flight. AssetLoadedEvent fires for every AssetManager load,
		/// so OnAssetLoaded ignores any id that is not here. An id in this list is not yet in
		/// m_EffectMap, so Stop returns false for it.
		/// </summary>
		[HideInInspector]
		[SerializeField]
		List<uint> m_LoadingList = new List<uint> ( 20 ); // 资源加载中列表

		/// <summary>
		/// Together with m_GroundList, this splits every key of m_EffectMap by kind; Stop logs an
		/// internal error when an id is in neither list.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		List<uint> m_PendantList = new List<uint>( 10 ); // 所有挂件编号列表
	    
		[SerializeField]
		[HideInInspector]
		List<uint> m_GroundList = new List<uint>( 10 ); // 所有地宠

		/// <summary>
		/// Scratch lists reused to avoid allocations; m_TempUIntList snapshots ids so that Stop can
		/// change the lists and map while they are walked.
		/// </summary>
		List<uint> m_TempUIntList = new List<uint>( 10 );
		List<GameObject> m_TempGoList = new List<GameObject>( 10 );

		/// <summary>
		/// A LifeComponent kept disabled until StopAll enables it to drain the ground effects left
		/// under it.
		/// </summary>
		[SerializeField]
		[HideInInspector]
		LifeComponent m_GroundParent = null; // 场景内地表对象父节点

		[SerializeField]
		[HideInInspector]
		GameObject m_EffectRoot = null; // 特效根节点

		/// <summary>
		/// Maps an effect id to its wrapper node and its effect path; the path is the key used to
		/// hand the effect object back to EffectPoolManager.
		/// </summary>
		Map<uint, EffectItem> m_EffectMap = new Map<uint, EffectItem>( 20 ); // 所有的特效

		/// <summary>
		/// Per-instance pool of load requests, built with 20 entries in Awake; each info goes back
		/// to it at the end of ProcessAssetLoaded.
		/// </summary>
		Basis.PoolGenerator<EffectInfo> m_EffectInfoPool = new Basis.PoolGenerator<EffectInfo>();
		/// <summary>
		/// Static, so one wrapper pool is shared by every EffectComponent; the first instance to
		/// run BuildEffectNodeAndPool creates it under its own effect root.
		/// </summary>
		static Basis.PoolGenerator<GameObject> ms_EffectRootPool = null;

	    /// <summary>
	    /// Raised with the wrapper node once an effect is placed and registered, for both pooled
	    /// and freshly loaded effects.
	    /// </summary>
	    public event Param2Handler<EffectComponent, GameObject> AssetLoadedEvent; // 资源加载完毕

		// 特效释放结构
		private class EffectInfo
		{
			public bool isGround; // 是否地宠
			public string name; // 特效名
			public string hangPoint; // 挂接节点
			public Vector3 pos; // 特效偏移坐标
			public Quaternion rot; // 特效旋转
			public int type; // 特效类别
		}

		private struct EffectItem
		{
			public Transform trans; // 特效节点
			/// <summary>
			/// The effect path, which is also written as the wrapper's name.
			/// </summary>
			public string path; // 特效路径

			public EffectItem( Transform trans, string path )
			{
				this.trans = trans;
				this.path = path;
			}
		}

		//------------------------------------------------------------------
		// 特效操作

		/// <summary>
		/// 特效播放
		/// </summary>
		/// <param name="effectPath"> 特效路径 </param>
		/// <param name="hangPoint"> 挂接点 </param>
		/// <returns> 特效编号 </returns>
		public uint Play( string effectPath, string hangPoint )
		{
			return Play( effectPath, hangPoint, -1 );
		}

		/// <summary>
		/// 特效播放
		/// </summary>
		/// <param name="effectPath"> 特效路径 </param>
		/// <param name="hangPoint"> 挂接点 </param>
		/// <param name="srcTypeId"> 特效类型 </param>
		/// <returns> 特效编号 </returns>
		public uint Play( string effectPath, string hangPoint, int srcTypeId )
		{
			return Play( effectPath, hangPoint, Vector3.zero, Quaternion.identity, srcTypeId );
		}

		/// <summary>
		/// 特效播放
		/// </summary>
		/// <param name="effectPath"> 特效路径 </param>
		/// <param name="hangPoint"> 挂接点 </param>
		/// <param name="offset"> 特效偏移坐标 </param>
		/// <param name="rot"> 特效旋转 </param>
		/// <param name="srcTypeId"> 特效类型 </param>
		/// <returns> 特效编号 </returns>
		public uint Play( string effectPath, string hangPoint, Vector3 offset, Quaternion rot, int srcTypeId )
		{
			if ( effectPath == string.Empty )
			{
				DebugHelper.LogWarning( "You are trying to play a empty effect. it will be ignored." );
				return invalidId;
			}

			// The info carries the request through either path: it is used right away below, or
			// passed as load data and cast back in OnAssetLoaded.
			EffectInfo info = m_EffectInfoPool.Generate();
			info.isGround = false;
			info.name = effectPath;
			info.hangPoint = hangPoint;
			info.type = srcTypeId;
			info.pos = offset;
			info.rot = rot;

			int handleId = 0;

			// A pooled instance is placed before Play returns, so GetEffect already finds it. Its
			// id comes from AssetManager.GenerateHandleId, so it shares one numbering with load
			// handles.
			GameObject effectObject = EffectPoolManager.Instance.Generate( effectPath );
			if ( effectObject != null )
			{
                handleId = AssetManager.GenerateHandleId();
				// Pooled objects have their layers reset here but skip ValidateCollisionObject,
				// which only runs for freshly loaded assets.
				ProcessAssetImmetLoaded( effectObject );
				ProcessAssetLoaded((uint) handleId, info, effectObject );
				return (uint) handleId;
			}
			else
			{
                if( Application.isEditor )
                {
                    DebugHelper.LogWarning( effectPath + " is not pool effect" );
                }

				// OnAssetImmetLoaded only fixes layers for this request; placement waits for the
				// global AssetLoadedEvent handled by OnAssetLoaded.
				handleId = AssetManager.LoadObject( effectPath, 1, info, OnAssetImmetLoaded );
                if (handleId == AssetManager.invaildId)
                {
					return invalidId;
                }

				// Until the load finishes, this id is only in m_LoadingList: GetEffect returns
				// null and Stop returns false for it.
				m_LoadingList.Add((uint) handleId );
				return (uint) handleId;
			}
		}

		/// <summary>
		/// 地表特效播放
		/// </summary>
		/// <param name="effectPath"> 特效路径 </param>
		/// <returns> 特效编号 </returns>
		public uint Ground( string effectPath )
		{
			return Ground( effectPath, string.Empty );
		}

		/// <summary>
		/// 地表特效播放
		/// </summary>
		/// <param name="effectPath"> 特效路径 </param>
		/// <param name="hangPoint"> 挂接点 </param>
		/// <returns> 特效编号 </returns>
		public uint Ground( string effectPath, string hangPoint )
		{
			return Ground( effectPath, hangPoint, -1 );
		}

		/// <summary>
		/// 地表特效播放
		/// </summary>
		/// <param name="effectPath"> 特效路径 </param>
		/// <param name="hangPoint"> 挂接点 </param>
		/// <param name="srcTypeId"> 特效类型 </param>
		/// <returns> 特效编号 </returns>
		public uint Ground( string effectPath, string hangPoint, int srcTypeId )
		{
			// This object's pose is the default. A hang point that is empty or cannot be found
			// falls back to this transform as well.
			Vector3 pos = transform.position;
			Quaternion rot = transform.rotation;

			Transform trans = null;
			if ( hangPoint != string.Empty )
			{
				trans = Assistant.TransformHelper.FindChild( transform, hangPoint );
			}

			if ( trans == null )
			{
				trans = transform;
			}

			if ( trans != null )
			{
				pos = trans.transform.position;
				rot = trans.transform.rotation;
			}

			// Only the world pose is passed on; the ground effect is not attached to the hang
			// point and stays where it was spawned.
			return Ground( effectPath, pos, rot, srcTypeId );
		}

		/// <summary>
		/// 地表特效播放
		/// </summary>
		/// <param name="effectPath"> 特效路径 </param>
		/// <param name="pos"> 特效坐标 </param>
		/// <param name="rot"> 特效旋转 </param>
		/// <param name="srcTypeId"> 特效类型 </param>
		/// <returns> 特效编号 </returns>
		public uint Ground( string effectPath, Vector3 pos, Quaternion rot, int srcTypeId )
		{
			if ( effectPath == string.Empty )
			{
				DebugHelper.LogWarning( "You are trying to play a empty effect. it will be ignored." );
				return invalidId;
			}

			EffectInfo info = m_EffectInfoPool.Generate();
			// Ground requests carry no hang point; pos and rot are world values, and the rotation
			// is passed through IgnoreXZ when the effect is placed.
			info.isGround = true;
			info.name = effectPath;
			info.pos = pos;
			info.rot = rot;
			info.type = srcTypeId;

			int handleId = 0;

			GameObject effectObject = EffectPoolManager.Instance.Generate( effectPath );
			if ( effectObject != null )
			{
				handleId = AssetManager.GenerateHandleId();
				ProcessAssetImmetLoaded( effectObject );
				ProcessAssetLoaded((uint) handleId, info, effectObject );
				return (uint) handleId;
			}
			else
			{
				if( Application.isEditor )
				{
					DebugHelper.LogWarning( effectPath + " is not pool effect" );
				}

				handleId = AssetManager.LoadObject( effectPath, 1, info, OnAssetImmetLoaded );
				if ( handleId == AssetManager.invaildId )
				{
					return invalidId;
				}

				m_LoadingList.Add((uint) handleId );
				return (uint) handleId;
			}
		}

		/// <summary>
		/// 停止特效
		/// </summary>
		/// <param name="effectId"> 特效编号 </param>
		/// <returns> 操作结果 </returns>
		public bool Stop( uint effectId )
		{
			EffectItem item;
			// Unknown ids, ids still loading, and entries whose wrapper has been destroyed all
			// return false without touching the lists.
			if ( !m_EffectMap.TryGetValue( effectId, out item ) || item.trans == null )
			{
				return false;
			}

			string path = item.path;
			Transform trans = item.trans;
			// Only pendants were announced to sibling components with OnChildAdded, so only they
			// get OnChildRemoved here.
			if ( m_PendantList.Contains( effectId ) )
			{
				for ( int i = 0; i < components.Count; ++i )
				{
					ComponentBase cb = components[i];
					cb.OnChildRemoved( trans.transform, true );
				}
			}

			// Removing from the pendant list short-circuits the ground list, so the id is taken
			// out of whichever list holds it.
			if ( !m_PendantList.Remove( effectId ) && !m_GroundList.Remove( effectId ) )
			{
				DebugHelper.LogError( "Internal error: ids list do not match." );
			}

			m_EffectMap.Remove( effectId );
			
			EffectPoolManager epm = EffectPoolManager.Instance;

			m_TempGoList.Clear();
			// Walks from the last child so indexes stay valid if collecting moves a child out of
			// the wrapper; children the effect pool rejects are kept for destruction.
			for ( int i = trans.childCount - 1; i >= 0; --i )
			{
				Transform child = trans.GetChild( i );
				if ( !epm.Collect( path, child.gameObject ) )
				{
					m_TempGoList.Add( child.gameObject );
				}
			}

			// A wrapper the pool rejects is destroyed along with any children still in it. A
			// pooled wrapper is reparented by the pool's CollectEvent, so rejected children are
			// destroyed separately rather than carried into the pool.
			if ( !ms_EffectRootPool.Collect( trans.gameObject ) )
			{
				CoreUtility.Destroy( trans.gameObject );
			}
			else
			{
				for ( int i = 0; i < m_TempGoList.Count; ++i )
				{
					CoreUtility.Destroy( m_TempGoList[i] );
				}
			}

			return true;
		}

		/// <summary>
		/// 停止所有特效
		/// </summary>
		public void StopAll()
		{
			// Pendants are stopped at once, while ground effects are handed over to m_GroundParent
			// to drain.
			StopAllPendantImmediate();
			StopAllGroundAsynchronous();
		}

		/// <summary>
		/// 立即停止所有特效
		/// </summary>
		public void StopAllImmediate()
		{
			// Unlike StopAll, ground effects also go through Stop right now, including their pool
			// returns.
			StopAllPendantImmediate();
			StopAllGroundImmediate();
		}

		/// <summary>
		/// 获取指定特效
		/// </summary>
		/// <param name="effectId"> 特效编号 </param>
		/// <returns> 特效 </returns>
		public Transform GetEffect( uint effectId )
		{
			EffectItem item;
			if ( !m_EffectMap.TryGetValue( effectId, out item ) )
			{
				return null;
			}

			return item.trans;
		}

		//------------------------------------------------------------------

		protected override void Awake()
		{
			base.Awake();

			// Every AssetManager load in the app reaches OnAssetLoaded from now until OnDestroy
			// unsubscribes.
			AssetManager.AssetLoadedEvent += OnAssetLoaded;

			m_EffectInfoPool.Build( new EffectInfo(), 20 );

			m_EffectRoot = GameObject.Find( effectScenePath );

			// BuildEffectNodeAndPool runs on both Awake and OnEnable; its null checks make a
			// repeated call rebuild only what has gone missing.
			BuildEffectNodeAndPool();
		}

		protected override void OnEnable()
		{
			base.OnEnable();

			BuildEffectNodeAndPool();
		}

		void Update()
		{
			// Effects whose wrapper has no children left are gathered first and stopped after the
			// loop, because Stop removes entries from m_EffectMap. Entries whose wrapper was
			// destroyed are skipped.
			foreach( var item in m_EffectMap )
			{
				if ( item.Value.trans == null )
				{
					continue;
				}

				if( item.Value.trans.childCount == 0 )
				{
					m_TempUIntList.Add( item.Key );
				}
			}

			for ( int i = 0; i < m_TempUIntList.Count; ++i )
			{
				Stop( m_TempUIntList[i] );
			}

			m_TempUIntList.Clear();
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			// While the app is shutting down, effects are not stopped and nothing is returned to
			// the pools.
			if ( !AppInstance.shuttingdown )
			{
				StopAll();

				if ( m_GroundParent != null )
				{
					// destroyMethod reaches this component through m_GroundParent; clearing it
					// leaves the ground parent with no callback into a destroyed component.
					m_GroundParent.destroyMethod = null;
				}
			}

			m_EffectInfoPool.Clear();

			AssetManager.AssetLoadedEvent -= OnAssetLoaded;
		}
		
		/// <summary>
		/// 创建特效树和特效对象池
		/// </summary>
		void BuildEffectNodeAndPool()
		{
			if ( m_EffectRoot == null )
			{
				m_EffectRoot = new GameObject( effectScenePath );
				m_EffectRoot.AddComponent<ImmortalComponent>();
			}
			
			GameObject go;
			Transform layerRoot;

			// 地表特效父节点
			layerRoot = m_EffectRoot.transform.FindChild( groundSceneName );
			// Layer node for ground effects; it is reused when another component already created
			// it.
			if ( layerRoot == null )
			{
				layerRoot = new GameObject( groundSceneName ).transform;
				Assistant.TransformHelper.AttachChild( m_EffectRoot.transform, layerRoot );
				Assistant.TransformHelper.NormalizeTransform( layerRoot );
			}

			// 创建地表特效
			if ( m_GroundParent == null )
			{
				// Each component gets its own ground parent, named after its GameObject, under the
				// ground node.
				go = new GameObject( this.name );
				m_GroundParent = go.AddComponent<LifeComponent>();
				m_GroundParent.destroySelf = false;
				m_GroundParent.mustNoChildren = true;
				// Stays disabled until StopAllGroundAsynchronous enables it; destroyMethod
				// switches it off again.
				m_GroundParent.enabled = false;
				m_GroundParent.detectMethod = ( LifeComponent lifeComponent ) =>
					{
						// Each pass takes the first remaining wrapper. A successful collect lets
						// the pool's CollectEvent reparent that wrapper under NodeRoot, which
						// shrinks childCount and ends the loop.
						for ( ; lifeComponent.transform.childCount > 0; )
						{
							Transform childTrans = lifeComponent.transform.GetChild( 0 );
							// The wrapper is named after its effect's path, so its effect goes back to that pool first.
							for ( int i = childTrans.childCount - 1; i >= 0; --i )
								EffectPoolManager.Instance.Collect( childTrans.name, childTrans.GetChild( i ).gameObject );
							// A refused wrapper would stay first in line, so the method returns
							// true instead of looping; it returns false once no wrappers remain.
							if ( !ms_EffectRootPool.Collect( childTrans.gameObject ) )
							{
								return true;
							}
						}

						return false;
					};
				m_GroundParent.destroyMethod = ( GameObject go2 ) =>
					{
						m_GroundParent.enabled = false;
					};

				Assistant.TransformHelper.AttachChild( layerRoot, m_GroundParent.transform );
				Assistant.TransformHelper.NormalizeTransform( m_GroundParent.transform );
			}

			// 特效对象池
			if ( ms_EffectRootPool == null )
			{
				// Unused wrappers are parked under a NodeRoot child of the effect root.
				string WrapperPoolName = "NodeRoot";
				Transform effectParentPoolRoot = m_EffectRoot.transform.FindChild( WrapperPoolName );
				if ( effectParentPoolRoot == null )
				{
					effectParentPoolRoot = new GameObject( WrapperPoolName ).transform;
					Assistant.TransformHelper.AttachChild( m_EffectRoot.transform, effectParentPoolRoot );
					Assistant.TransformHelper.NormalizeTransform( effectParentPoolRoot );
				}

				// Template that the pool builds wrappers from; it stays under NodeRoot.
				GameObject effectRootTempObject = new GameObject( "NodeTemplate" );
				Assistant.TransformHelper.AttachChild( effectParentPoolRoot, effectRootTempObject.transform );
				Assistant.TransformHelper.NormalizeTransform( effectRootTempObject );

				ms_EffectRootPool = new Basis.PoolGenerator<GameObject>();
				// Build and collect leave a wrapper in the same parked state: renamed UnusedNode,
				// attached under NodeRoot and normalized. ProcessAssetLoaded renames it again
				// after Generate.
				ms_EffectRootPool.BuildEvent += ( GameObject go2 ) =>
					{
						go2.name = "UnusedNode";
						Assistant.TransformHelper.AttachChild( effectParentPoolRoot, go2.transform );
						Assistant.TransformHelper.NormalizeTransform( go2 );
					};
				ms_EffectRootPool.GenerateEvent += ( GameObject go2 ) =>
					{
						Assistant.TransformHelper.NormalizeTransform( go2 );
					};
				ms_EffectRootPool.CollectEvent += ( GameObject go2 ) =>
					{
						go2.name = "UnusedNode";
						Assistant.TransformHelper.AttachChild( effectParentPoolRoot, go2.transform );
						Assistant.TransformHelper.NormalizeTransform( go2 );
					};
				// In the editor, NodeRoot's name shows the pool's ResidueCount and Capacity. The
				// name is refreshed on build, and in debug mode also on every generate and
				// collect.
				if ( DebugHelper.IsInEditor )
				{
					ms_EffectRootPool.BuildCompletedEvent += ( bool first ) =>
						{
							effectParentPoolRoot.name = WrapperPoolName + " [" + ms_EffectRootPool.ResidueCount.ToString() + "/" + ms_EffectRootPool.Capacity.ToString() + "]";
						};

					if ( DebugHelper.IsDebugMode )
					{
						ms_EffectRootPool.GenerateEvent += ( GameObject go2 ) =>
							{
								effectParentPoolRoot.name = WrapperPoolName + " [" + ms_EffectRootPool.ResidueCount.ToString() + "/" + ms_EffectRootPool.Capacity.ToString() + "]";
							};

						ms_EffectRootPool.CollectEvent += ( GameObject go2 ) =>
							{
								effectParentPoolRoot.name = WrapperPoolName + " [" + ms_EffectRootPool.ResidueCount.ToString() + "/" + ms_EffectRootPool.Capacity.ToString() + "]";
							};
					}
				}
				ms_EffectRootPool.Build( effectRootTempObject, 100, false );
			}
		}

		/// <summary>
		/// 立即停止所有地表特效
		/// </summary>
		void StopAllGroundImmediate()
		{
			// Ids are copied first because Stop removes them from m_GroundList during the loop.
			m_TempUIntList.Clear();
			m_TempUIntList.AddRange( m_GroundList );

			for ( int i = 0; i < m_TempUIntList.Count; ++i )
			{
				Stop( m_TempUIntList[i] );
			}
		}

		void StopAllGroundAsynchronous()
		{
			// The ids are given up with the wrappers that m_GroundParent drains.
			for ( int i = 0; i < m_GroundList.Count; ++i )
				m_EffectMap.Remove( m_GroundList[i] );
			// After this the ids are gone: Stop and GetEffect no longer find them, and the
			// wrappers stay under m_GroundParent until it drains them.
			m_GroundList.Clear();
			if ( m_GroundParent != null )
			{
				m_GroundParent.enabled = true;
			}
		}

		/// <summary>
		/// 停止所有特效
		/// </summary>
		void StopAllPendantImmediate()
		{
			// Snapshot for the same reason as in StopAllGroundImmediate.
			m_TempUIntList.Clear();
			m_TempUIntList.AddRange( m_PendantList );

			for ( int i = 0; i < m_TempUIntList.Count; ++i )
			{
				Stop( m_TempUIntList[i] );
			}
		}

		void OnAssetImmetLoaded( AssetEventArgs args )
		{
			// Per-request callback that only sets layers; a null result set is ignored.
			if ( args.results == null )
			{
				return;
			}

			for ( int i = 0; i < args.results.Length; ++i )
			{
				ProcessAssetImmetLoaded( args.results[i] as GameObject );
			}
		}

		void ProcessAssetImmetLoaded( GameObject go )
		{
			if ( go == null )
			{
				return;
			}

			// The root takes layerName, and every descendant is then given the root's layer
			// through ChangeEffectObjectLayer.
			go.layer = LayerMask.NameToLayer( layerName );
			Assistant.TransformHelper.ForEach( go.transform, ChangeEffectObjectLayer );
		}

		/// <summary>
		/// Copies the root's layer onto one descendant and always returns false.
		/// </summary>
		bool ChangeEffectObjectLayer( Transform root, Transform child )
		{
			child.gameObject.layer = root.gameObject.layer;
			return false;
		}

		void OnAssetLoaded( AssetEventArgs arg )
		{
            uint handleId = (uint) arg.handleId;
			if ( !m_LoadingList.Contains( handleId ) )
			{
				return;
			}

			m_LoadingList.Remove( handleId );

			// data is the EffectInfo that Play or Ground passed to LoadObject.
			EffectInfo info = (EffectInfo)arg.data;
			GameObject effectObject = arg.result as GameObject;

			// Only freshly loaded effects take this step. It makes colliders triggers and adds a
			// CollisionEmitter wherever a rigidbody exists.
			ValidateCollisionObject( effectObject.transform );

			ProcessAssetLoaded( handleId, info, effectObject );
		}

		void ProcessAssetLoaded( uint effectId, EffectInfo info, GameObject effectObject )
		{
			// The wrapper is named after the effect path so that m_GroundParent's detectMethod can
			// hand the effect back to the right pool.
			GameObject effectRootObject = ms_EffectRootPool.Generate();
			effectRootObject.name = info.name;
			Assistant.TransformHelper.AttachChild( effectRootObject.transform, effectObject.transform );
			// The effect starts at the wrapper's origin, and offsets and rotation are applied on
			// top.
			Assistant.TransformHelper.NormalizeTransform( effectObject );

			// 地表特效
			if ( info.isGround )
			{
				// Ground effects take the world pose recorded when they were requested.
				effectObject.transform.position = info.pos;
				effectObject.transform.rotation = Assistant.TransformHelper.IgnoreXZ( info.rot );

				// The wrapper's transform is saved before and restored after it moves under
				// m_GroundParent; the pendant branch uses the local-space versions.
				Assistant.TransformHelper.SaveTransform( effectRootObject.transform );
				Assistant.TransformHelper.AttachChild( m_GroundParent.transform, effectRootObject.transform );
				Assistant.TransformHelper.RevertTransform( effectRootObject.transform );

				m_GroundList.Add( effectId );
			}

			// 挂件特效
			else
			{
				// find hang point
				Transform hangPointTrans = null;
				if ( info.hangPoint != string.Empty )
				{
					hangPointTrans = Assistant.TransformHelper.FindChild( transform, info.hangPoint );
				}

				if ( hangPointTrans == null )
				{
					hangPointTrans = transform;
				}

				// The offset is added to the local position left by NormalizeTransform, while the
				// rotation replaces the current one. For example, an offset of (0,1,0) puts the
				// effect one unit up from where normalizing left it.
				effectObject.transform.localPosition += info.pos;
				effectObject.transform.localRotation = info.rot;

				Assistant.TransformHelper.SaveLocalTransform( effectRootObject.transform );
				Assistant.TransformHelper.AttachChild( hangPointTrans, effectRootObject.transform );
				Assistant.TransformHelper.RevertLocalTransform( effectRootObject.transform );

				// Every sibling component except CollisionReceiver is told about the new child.
				for ( int i = 0; i < components.Count; ++i )
				{
					ComponentBase cb = components[i];
					if ( cb is CollisionReceiver )
					{
						continue;
					}

					cb.OnChildAdded( effectRootObject.transform, true );
				}

				m_PendantList.Add( effectId );
			}

			// Runs after placement so that emitters pick up this object's layer and collider
			// group.
			ProcessCollisionObject( effectRootObject.transform );
			// Registration comes after placement, so Update and Stop only ever see effects that
			// are fully set up.
			m_EffectMap.Add( effectId, new EffectItem( effectRootObject.transform, info.name ) );

			if ( AssetLoadedEvent != null )
			{
				AssetLoadedEvent( this, effectRootObject );
			}

			// The info is back in the pool after this line and must not be kept.
			m_EffectInfoPool.Collect( info );
		}

		/// <summary>
		/// 添加碰撞检测器
		/// </summary>
		void ProcessCollisionObject( Transform effectTrans )
		{
			if ( effectTrans == null )
			{
				return;
			}

			// Emitters join this object's layer, report to this object and ignore it.
			int layer = GetCollisionLayer();
			Collider[] components = effectTrans.GetComponentsInChildren<Collider>( true );
			for ( int i = 0; i < components.Length; ++i )
			{
				Collider comp = components[i];
				// Every collider becomes a trigger, but only those with a rigidbody and an
				// existing CollisionEmitter are configured.
				comp.isTrigger = true;
				if ( comp.rigidbody == null )
				{
					continue;
				}

				CollisionEmitter emitter = comp.GetComponent<CollisionEmitter>();
				if ( emitter == null )
				{
					continue;
				}
				emitter.group = colliderGroup;
				emitter.receiver = this.gameObject;
				// Clearing first drops any ignore entry left from an earlier use of a pooled
				// effect.
				emitter.ignores.Clear();
				emitter.ignores.Add( this.gameObject );
				emitter.gameObject.layer = layer;
			}
		}
        
		/// <summary>
		/// 添加碰撞检测器
		/// </summary>
		void ValidateCollisionObject( Transform effectTrans )
		{
			if ( effectTrans == null )
			{
				return;
			}

			Collider[] components = effectTrans.GetComponentsInChildren<Collider>( true );
			for ( int i = 0; i < components.Length; ++i )
			{
				Collider comp = components[i];
				// Same trigger rule as ProcessCollisionObject; this pass only adds missing
				// emitters, which ProcessCollisionObject configures later.
				comp.isTrigger = true;
				if ( comp.rigidbody == null )
				{
					continue;
				}

				CollisionEmitter emitter = comp.GetComponent<CollisionEmitter>();
				if ( emitter == null )
				{
					emitter = comp.gameObject.AddComponent<CollisionEmitter>();
				}
			}
		}
		
		/// <summary>
		/// 递归迭代节点树，发现随机节点，并随机显示节点
		/// </summary>
		void RecursiveRandomNode( Transform transform )
		{
			// Inactive branches, including ones this pass has just switched off, are not searched.
			if ( transform == null || !transform.gameObject.activeSelf )
			{
				return;
			}

			Map<Transform, int> randomMap = new Map<Transform, int>();

			foreach ( Transform child in transform )
			{
				// Names are matched in lower case, and the weight is everything after the first
				// random_, so fx_random_25 has weight 25. A suffix that fails to parse gives 0,
				// because TryParse writes 0 on failure.
				string name = child.name.ToLower();
				if ( name.Contains( "random_" ) )
				{
					int begin = name.IndexOf( "random_" );
					string rateString = name.Substring( begin + "random_".Length );
					int rate = 0;

					int.TryParse( rateString, out rate );

					// A weight of -1 keeps that child out of the draw and leaves its active state
					// unchanged.
					if ( rate == -1 ) // -1 mean eternal
					{
						continue;
					}

					randomMap.Add( child, rate );
				}
			}

			// An empty map gives a total of 0 and no candidates, so nothing is switched.
			ProcessRandomObject( randomMap );

			foreach ( Transform child in transform )
			{
				RecursiveRandomNode( child );
			}
		}

		void ProcessRandomObject( Map<Transform, int> randomMap )
		{
			int totalRate = 0;
			foreach ( KeyValuePair<Transform, int> item in randomMap )
			{
				totalRate += item.Value;
			}

			System.Random rander = new System.Random( (int)DateTime.Now.Ticks );
			// Draws a value in [0, totalRate) and walks the cumulative weights. For example,
			// random_1 and random_3 give a total of 4: a draw of 0 picks the first, and draws 1 to
			// 3 pick the second. If all weights are 0, no child is picked and every candidate is
			// switched off.
			int rate = rander.Next( 0, totalRate );

			totalRate = 0;
			Transform activeObject = null;
			foreach ( KeyValuePair<Transform, int> item in randomMap )
			{
				totalRate += item.Value;

				if ( rate < totalRate )
				{
					activeObject = item.Key;
					break;
				}
			}

			if ( activeObject != null )
			{
				activeObject.gameObject.SetActive( true );
			}

			// Every other candidate is switched off, so when a child was picked it is the only one
			// left active.
			foreach ( KeyValuePair<Transform, int> item in randomMap )
			{
				if ( item.Key != activeObject )
				{
					item.Key.gameObject.SetActive( false );
				}
			}
		}

		void RecursiveTypeNode( Transform transform, int srcTypeId )
		{
			if ( transform == null || !transform.gameObject.activeSelf )
			{
				return;
			}

			Map<Transform, int> randomMap = new Map<Transform, int>();

			foreach ( Transform child in transform )
			{
				// Same naming rule with type_, so fx_type_2 gives 2. Only a suffix that parses to
				// -1 is skipped; an unparsable one becomes 0.
				string name = child.name.ToLower();
				if ( name.Contains( "type_" ) )
				{
					int begin = name.IndexOf( "type_" );
					string typeString = name.Substring( begin + "type_".Length );
					int type = -1;

					int.TryParse( typeString, out type );

					if ( type == -1 ) // -1 mean missing type
					{
						continue;
					}

					randomMap.Add( child, type );
				}
			}

			ProcessTypeObject( randomMap, srcTypeId );

			foreach ( Transform child in transform )
			{
				RecursiveTypeNode( child, srcTypeId );
			}
		}

		void ProcessTypeObject( Map<Transform, int> effectTypeMap, int effectType )
		{
			// When -1 is requested, the smallest type among the candidates is chosen; for example,
			// type_2 and type_5 leave type_2 active. A requested type that no candidate has
			// switches every candidate off, and candidates sharing the chosen type all stay on.
			if ( effectType == -1 && effectTypeMap.Count != 0 )
			{
				effectType = int.MaxValue;
				foreach ( KeyValuePair<Transform, int> item in effectTypeMap )
				{
					if ( item.Value < effectType )
					{
						effectType = item.Value;
					}
				}
			}

			foreach ( KeyValuePair<Transform, int> item in effectTypeMap )
			{
				if ( item.Value == effectType )
				{
					item.Key.gameObject.SetActive( true );
				}
				else
				{
					item.Key.gameObject.SetActive( false );
				}
			}
		}

		int GetCollisionLayer()
		{
			// Layer given to configured emitters by ProcessCollisionObject: this GameObject's own
			// layer.
			return gameObject.layer;
		}
    }
}
