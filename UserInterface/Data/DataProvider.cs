/*
 * Gives the UI static access to the local player's data. An ISceneObjProvider must be assigned to
 * SceneObjProvider from outside. LocalFullPlayerData, LocalPlayerDataMgr and ActivityPlayerData
 * call its GetRealLocalPlayer() on every read, so nothing is cached. EnvDataMgr returns one
 * UiEnvData that is created with the class and shared by all callers. UsableDataMgr and Localize
 * pass straight through to UseableDataManager and Localization.
 */
using GameObj.Interfaces;
using GameObj.Components;
using GameObj;
using CoreSystem.Basis;
using CoreSystem.Assistant;
namespace UserInterface.Data
{
    /// <summary>
    /// 提供UI主要的数据接口
    /// </summary>
    public class DataProvider
    {
        /// <summary>
        /// 游戏对象管理器，外部代码必须通过此方法来设置UI数据接口。
        /// </summary>
        private static ISceneObjProvider sceneObjProvider = null;

        public static ISceneObjProvider SceneObjProvider
        {
            get
            {
                // A missing provider is only logged and the getter still returns null, so callers
                // that dereference the result need the setter to have run first.
                if (sceneObjProvider == null)
                {
                    DebugHelper.Log("没有有效的数据接口");
                }

                return DataProvider.sceneObjProvider;
            }

            set
            {
                DataProvider.sceneObjProvider = value;
            }
        }

        /// <summary>
        /// 本地玩家数据
        /// </summary>
        public static FullPlayerInfo LocalFullPlayerData
        {
            get
            {
                return SceneObjProvider.GetRealLocalPlayer().FullPlayerData;
            }
        }
        /// <summary>
        /// 本地玩家数据管理器
        /// </summary>
        public static PlayerDataComponent LocalPlayerDataMgr
        {
            get
            {
                // Reads the field directly, so no log is written. It returns null when either the
                // provider or the local player is missing, unlike LocalFullPlayerData and
                // ActivityPlayerData, which dereference the result straight away.
                if (sceneObjProvider == null)
                {
                    return null;
                }
                if (SceneObjProvider.GetRealLocalPlayer() == null)
                    return null;
                else
                    return SceneObjProvider.GetRealLocalPlayer().PlayerDataComponent;
            }
        }
        /// <summary>
        /// UI环境数据，主要用来处理主场景界面环境的状态。
        /// </summary>
        private static UiEnvData envDataDirtyFlags = new UiEnvData();
        public static UiEnvData EnvDataMgr
        {
            get
            {
                return envDataDirtyFlags;
            }
        }


        public static ActivityInfo ActivityPlayerData
        {
            get
            {
                return SceneObjProvider.GetRealLocalPlayer().GetActivityComponent().GetActivityInfo();
            }
        }

        /// <summary>
        /// 玩家背包道具数据
        /// </summary>
        /// <value>The usable data mgr.</value>
        public static UseableData UsableDataMgr
        {
            get { return UseableDataManager.Instance.useableData; }
        }

        public static string Localize(string key)
        {
            return Localization.Get(key);
        }
    }
}
