/*
 * BlockManager stores a 16-bit block mask in a NavMeshAgent's walkableMask, in bits 15 to 30, and
 * leaves bits 0 to 14 untouched. It also keeps a static map from block id to the BlockObject
 * components that are currently enabled. Open, Close, OpenAll, CloseAll and the two-argument Set
 * change only the agent's mask. Set with applyToScene also opens or closes the scene objects of
 * every id whose bit changed. A BlockObject registers itself in OnEnable and is removed in
 * OnDisable. While it is registered, the manager relays its own Open and Close events as OpenEvent
 * and CloseEvent, passing the full list of objects for its id.
 */
using CoreSystem.Assistant;
using CoreSystem.Basis;
using System.Collections.Generic;
using UnityEngine;

namespace EngineCommon.Components
{
    /// <summary>
    /// 移动阀门管理器
    /// </summary>
    public static class BlockManager
    {
        // 阀门打开的侦听事件
        public static event Param1Handler<List<BlockObject>> OpenEvent;
        // 阀门关闭的侦听事件
        public static event Param1Handler<List<BlockObject>> CloseEvent;

        /// <summary>
        /// 打开指定的阀门
        /// </summary>
        /// <param name="target">需要设置阀门的移动物体</param>
        /// <param name="blockId">打开阀门的ID</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool Open(GameObject target, int blockId)
        {
            // ValidateId rejects ids outside 0..15 with a warning, so 1 << blockId only ever
            // touches one of the 16 block bits.
            if (target == null || !ValidateId(blockId)) return false;

            // Get returns -1 when there is no target or NavMeshAgent. A real mask is never
            // negative because Get drops bit 31.
            int currentMask = Get(target);
            if (currentMask == -1) return false;

            // Sets just this bit on top of the current mask; mask 0b0101 with blockId 1 gives
            // 0b0111. Scene BlockObjects are not touched, because this overload of Set passes
            // applyToScene false.
            if (!Set(target, currentMask | (1 << blockId))) return false;

            return true;
        }

        /// <summary>
        /// 打开所有阀门
        /// </summary>
        /// <param name="target">需要设置阀门的移动物体</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool OpenAll(GameObject target)
        {
            if (target == null) return false;
            // 0xFFFF sets all 16 block bits. As with Open, only the agent changes, not the scene
            // objects.
            return Set(target, 0xFFFF);
        }

        /// <summary>
        /// 关闭指定的阀门
        /// </summary>
        /// <param name="target">需要设置阀门的移动物体</param>
        /// <param name="blockId">关闭阀门的ID</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool Close(GameObject target, int blockId)
        {
            if (target == null || !ValidateId(blockId)) return false;

            int currentMask = Get(target);
            if (currentMask == -1) return false;

            // Clears just this bit; mask 0b0111 with blockId 1 gives 0b0101.
            if (!Set(target, currentMask & (~(1 << blockId)))) return false;

            return true;
        }

        /// <summary>
        /// 关闭所有阀门
        /// </summary>
        /// <param name="target">需要设置阀门的移动物体</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool CloseAll(GameObject target)
        {
            if (target == null) return false;
            // Clears every block bit. Set keeps the agent's low 15 walkable bits, as it always
            // does.
            return Set(target, 0x0000);
        }

        /// <summary>
        /// 设置阀门值
        /// </summary>
        /// <param name="target">需要设置阀门的移动物体</param>
        /// <param name="blockMask">16位阀门码</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool Set(GameObject target, int blockMask)
        {
            // Changes only the agent. Use the three-argument overload to also open or close the
            // matching scene objects.
            return Set(target, blockMask, false);
        }

        /// <summary>
        /// 设置阀门值
        /// </summary>
        /// <param name="target">需要设置阀门的移动物体</param>
        /// <param name="blockMask">16位阀门码</param>
        /// <param name="applyToScene">是否将阀门值应用到场景的阀门组件上</param>
        /// <returns>成功返回true, 失败返回false</returns>
        public static bool Set(GameObject target, int blockMask, bool applyToScene)
        {
            if (target == null) return false;

            // Negative masks and masks above 0xFFFF are rejected; 0x10000 shifted by 15 would land
            // on bit 31.
            if (!ValidateMask(blockMask)) return false;

            //得到当前ID掩码并设置
            NavMeshAgent agent = target.GetComponent<NavMeshAgent>();
            if (agent == null)
            {
                DebugHelper.LogWarning("Target must be contain NavMeshAgent component.");
                return false;
            }

            // Block bits start at bit 15. shiftMask is 0x7FFF, the low 15 bits kept from the
            // agent's existing walkableMask.
            int shift = 15;
            int shiftMask = (0x1 << shift) - 1;
            // The old mask is read before the assignment below so that TouchSceneState can compare
            // the old block bits with the new ones.
            int currentWalkableMask = agent.walkableMask;
            // Old block bits are replaced, not merged. Example: blockMask 0x0005 over walkableMask
            // 0x00000001 gives (0x5 << 15) | 0x1 = 0x28001.
            agent.walkableMask = (blockMask << shift) | (agent.walkableMask & shiftMask);

            //是否将阀门值应用到场景的阀门组件上
            if (applyToScene)
            {
                // Opens or closes scene BlockObjects only for ids whose bit differs between the
                // old mask and the new one.
                TouchSceneState(Get(currentWalkableMask), blockMask);
            }

            return true;
        }

        /// <summary>
        /// 将实际NavMesh的掩码转换为阀门码
        /// </summary>
        /// <param name="realMask">实际NavMesh掩码</param>
        /// <returns>16位阀门码</returns>
        public static int Get(int realMask)
        {
            int shift = 15;
            // insteadMask is 0xFFFF << 15, covering bits 15 to 30. Bit 31 is dropped, so the
            // result is always in 0..0xFFFF; for example, 0x28001 yields 5.
            int insteadMask = ((0x1 << (31 - shift)) - 1) << shift;
            return (realMask & insteadMask) >> shift;
        }

        /// <summary>
        /// 得到指定移动物体的当前阀门码
        /// </summary>
        /// <param name="target">移动物体</param>
        /// <returns>当前阀门码</returns>
        public static int Get(GameObject target)
        {
            // -1 signals failure to Open, Close and Current, which all check for it.
            if (target == null) return -1;

            NavMeshAgent agent = target.GetComponent<NavMeshAgent>();
            if (agent == null)
            {
                DebugHelper.LogWarning("Target must be contain NavMeshAgent component.");
                return -1;
            }

            return Get(agent.walkableMask);
        }

        /// <summary>
        /// 确定阀门是否打开
        /// </summary>
        /// <param name="target">移动物体</param>
        /// <param name="blockId">阀门ID</param>
        /// <returns>打开返回true，否则返回false</returns>
        public static bool Current(GameObject target, int blockId)
        {
            if (target == null || !ValidateId(blockId)) return false;

            int currentMask = Get(target);
            if (currentMask == -1) return false;

            if ((currentMask & (1 << blockId)) != 0) return true;

            return false;
        }

        /// <summary>
        /// 应用场景阀门打开
        /// </summary>
        /// <param name="blockId">阀门ID</param>
        public static void ApplySceneOpen(int blockId)
        {
            // The map is walked with Begin/Next and the loop stops at the entry whose key equals
            // blockId. An id with no registered objects does nothing.
            ms_BlockMap.Begin();
            while (ms_BlockMap.Next())
            {
                if (ms_BlockMap.Key != blockId) continue;

                List<BlockObject> blockList = ms_BlockMap.Value;
                for (int i = 0; i < blockList.Count; ++i)
                {
                    // Each BlockObject.Open raises its own OpenEvent, which OnBlockOpen relays
                    // with the whole group list. A group of three objects therefore raises
                    // OpenEvent three times.
                    blockList[i].Open();
                }
                break;
            }
        }

        /// <summary>
        /// 应用场景阀门关闭
        /// </summary>
        /// <param name="blockId">阀门ID</param>
        public static void ApplySceneClose(int blockId)
        {
            // Mirror of ApplySceneOpen: calls Close on every object registered under blockId.
            ms_BlockMap.Begin();
            while (ms_BlockMap.Next())
            {
                if (ms_BlockMap.Key != blockId) continue;

                List<BlockObject> blockList = ms_BlockMap.Value;
                for (int i = 0; i < blockList.Count; ++i)
                {
                    blockList[i].Close();
                }
                break;
            }
        }

        /// <summary>
        /// 应用场景阀门值
        /// </summary>
        /// <returns>当前阀门组最大值</returns>
        public static int CurrentMask()
        {
            // Builds the mask from the state of scene objects, not from any agent.
            int blockMask = 0;
            ms_BlockMap.Begin();
            while (ms_BlockMap.Next())
            {
                List<BlockObject> blockList = ms_BlockMap.Value;
                if (blockList.Count == 0) continue;

                // Only the first object of each group is read, so all objects that share an id are
                // taken to be in the same state. Empty groups are skipped.
                BlockObject blockObject = blockList[0];
                if (blockObject.State() == true)
                {
                    blockMask |= (1 << blockObject.id);
                }
            }
            return blockMask;
        }

        /// <summary>
        /// 根据新旧阀门码触发阀门状态
        /// </summary>
        /// <param name="oldMask">旧数据</param>
        /// <param name="newMask">新数据</param>
        private static void TouchSceneState(int oldMask, int newMask)
        {
            // Example: old 0b0011 and new 0b0110 close id 0, leave id 1 alone and open id 2.
            for (int i = 0; i < 16; ++i)
            {
                bool oldOpen = ((1 << i) & oldMask) == 0 ? false : true;
                bool newOpen = ((1 << i) & newMask) == 0 ? false : true;

                if (oldOpen == newOpen) continue;

                if (oldOpen == true)
                {
                    ApplySceneClose(i);
                }
                else
                {
                    ApplySceneOpen(i);
                }
            }
        }

        /// <summary>
        /// 验证Block的ID
        /// </summary>
        /// <param name="blockId">Block的ID</param>
        /// <returns>如果ID值正常返回true，反之返回false</returns>
        private static bool ValidateId(int blockId)
        {
            // Valid ids are 0 to 15, one for each bit of a block mask.
            if (blockId < 0 || blockId >= 16)
            {
                DebugHelper.LogWarning("Block id must be must in between 0 ~ 16.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 验证Block的ID掩码
        /// </summary>
        /// <param name="blockMask">Block的ID掩码</param>
        /// <returns>如果ID掩码正常返回true，反之返回false</returns>
        private static bool ValidateMask(int blockMask)
        {
            if (blockMask < 0x0 || blockMask > 0xFFFF)
            {
                DebugHelper.LogWarning("Navigator layer mask must in between (0 ~ 0xFFFF).");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 加入Block
        /// </summary>
        /// <param name="block">Block</param>
        internal static void Add(BlockObject block)
        {
            // Objects left at the default id of -1 are never registered.
            if (block == null || block.id == -1) return;

            if(!ms_BlockMap.ContainsKey(block.id))
            {
                // A group is created the first time its id is used and holds every enabled
                // BlockObject with that id.
                ms_BlockMap.Add(block.id, new List<BlockObject>());
            }

            // These subscriptions let OnBlockOpen and OnBlockClose relay each object's Open and
            // Close as group events.
            block.OpenEvent += OnBlockOpen;
            block.CloseEvent += OnBlockClose;

            ms_BlockMap[block.id].Add(block);
        }

        /// <summary>
        /// 移除Block
        /// </summary>
        /// <param name="block">Block</param>
        internal static void Remove(BlockObject block)
        {
            if (block == null || block.id == -1) return;

            // Handlers are detached even when the id is missing from the map, so a disabled object
            // no longer relays events.
            block.OpenEvent -= OnBlockOpen;
            block.CloseEvent -= OnBlockClose;

            List<BlockObject> blockObjectList = null;
            if(!ms_BlockMap.TryGetValue(block.id, out blockObjectList))
            {
                return;
            }

            blockObjectList.Remove(block);
            if(blockObjectList.Count == 0)
            {
                // Empty groups are dropped, so the map holds only ids with at least one enabled
                // object.
                ms_BlockMap.Remove(block.id);
            }
        }

        /// <summary>
        /// Block打开
        /// </summary>
        /// <param name="block">Block</param>
        private static void OnBlockOpen(BlockObject block)
        {
            if (OpenEvent == null) return;
            if(ms_BlockMap.ContainsKey(block.id))
            {
                // Raised with the full list for the block's id, not just the object that opened.
                OpenEvent(ms_BlockMap[block.id]);
            }
        }

        /// <summary>
        /// Block关闭
        /// </summary>
        /// <param name="block">block</param>
        private static void OnBlockClose(BlockObject block)
        {
            if (CloseEvent == null) return;
            if (ms_BlockMap.ContainsKey(block.id))
            {
                CloseEvent(ms_BlockMap[block.id]);
            }
        }

        /// <summary>
        /// Maps each block id to its enabled BlockObjects. The map is static, shared by every
        /// BlockObject, and filled and emptied by their OnEnable and OnDisable.
        /// </summary>
        private static Map<int, List<BlockObject>> ms_BlockMap = new Map<int, List<BlockObject>>();
    }

    /// <summary>
    /// 阀门组件
    /// </summary>
    [AddComponentMenu("SylaNo/Components/BlockObject")]
    public class BlockObject : ComponentBase
    {
        // 打开阀门侦听事件
        public event Param1Handler<BlockObject> OpenEvent;

        // 关闭阀门侦听事件
        public event Param1Handler<BlockObject> CloseEvent;

        /// <summary>
        /// Block id from 0 to 15. The default of -1 keeps the object out of BlockManager.
        /// </summary>
        public int id = -1;
        // 接受阀门消息的游戏对象
        public GameObject receiver = null;
        // 打开阀门接受的方法
        public string openMethod = string.Empty;
        // 关闭阀门传递的方法
        public string closeMethod = string.Empty;
        // 默认阀门状态
        public bool defaultOpen = false;

        // 阀门状态
        private bool m_State = false;

        public void Open()
        {
            // State is set first so that the receiver and listeners called below already see
            // State() as true.
            m_State = true;

            //派发动画事件
            if(receiver != null)
            {
                // Calls openMethod on receiver's scripts and passes this object.
                // DontRequireReceiver means no error is raised when no script has that method.
                receiver.SendMessage(openMethod, this, SendMessageOptions.DontRequireReceiver);
            }

            //派发外部监听事件
            if (OpenEvent != null)
            {
                OpenEvent(this);
            }

            //派发组件监听事件
            BlockBehaviour[] behaviours = gameObject.GetComponents<BlockBehaviour>();
            // BlockBehaviour components on the same GameObject are notified last, after the
            // receiver and the event.
            for (int i = 0; i < behaviours.Length; ++i)
            {
                behaviours[i].TouchOpen(this);
            }
        }

        public void Close()
        {
            // Same three-step dispatch as Open, using closeMethod, CloseEvent and TouchClose.
            m_State = false;

            //派发动画事件
            if (receiver != null)
            {
                receiver.SendMessage(closeMethod, this, SendMessageOptions.DontRequireReceiver);
            }

            //派发外部监听事件
            if (CloseEvent != null)
            {
                CloseEvent(this);
            }

            //派发组件监听事件
            BlockBehaviour[] behaviours = gameObject.GetComponents<BlockBehaviour>();
            for (int i = 0; i < behaviours.Length; ++i)
            {
                behaviours[i].TouchClose(this);
            }
        }

        public bool State()
        {
            return m_State;
        }

        protected override void Start()
        {
            base.Start();

            // An id outside 0..15 skips the initial Open or Close, which leaves State() false.
            if (id < 0 || id > 15)
            {
                DebugHelper.LogWarning("Block object id must be between 0 ~ 15");
                return;
            }

            // Start runs after OnEnable has registered the object, so this initial Open or Close
            // is also relayed through BlockManager's events.
            if (defaultOpen == true)
            {
                Open();
            }
            else
            {
                Close();
            }
        }

        protected override void OnEnable()
        {
            base.OnEnable();
            // Registration follows the enabled state, so ApplySceneOpen, ApplySceneClose and
            // CurrentMask see only enabled objects.
            BlockManager.Add(this);
        }

        protected override void OnDisable()
        {
            base.OnDisable();
            BlockManager.Remove(this);
        }
    }
}
