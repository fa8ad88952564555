using System;
using System.Collections.Generic;
using CoreSystem.Asset;
using CoreSystem.Assistant;
using Thrift.Protocol;
using Thrift.Transport;
using UnityEngine;

namespace GameObj.Configs
{
    /// <summary>
    /// A config table: a helper over one Thrift root struct read from a DataConfig/*.bytes file.
    /// </summary>
    public interface IBinCfgLoader
    {
        /// <summary>
        /// Asks for the table's file; its bytes arrive later through OnDataLoaded.
        /// </summary>
        void Load();

        void OnDataLoaded( byte[] bytes );

        byte[] ToBytes();

        /// <summary>
        /// Builds the helper's own indexes from the fields read. Runs once, after OnDataLoaded.
        /// </summary>
        void Prepare();
    }

    /// <summary>
    /// Loads the config tables as TextAssets through the asset manager. Loading is asynchronous:
    /// each table's bytes arrive on a later frame.
    /// </summary>
    public static class BinCfgManager
    {
        // The tables LoadAll still waits for, and what it runs once none is left.
        private static List<IBinCfgLoader> ms_Pending = new List<IBinCfgLoader>();
        private static Action ms_OnAllLoaded = null;

        /// <summary>
        /// Every config table, as the shared helper instances. A table that another helper's
        /// Prepare reads comes before it (ItemBuyConditions names scenes).
        /// </summary>
        public static IBinCfgLoader[] Loaders
        {
            get
            {
                return new IBinCfgLoader[] {
                    SceneCfgHelper.Instance,
                    TalentCfgHelper.Instance,
                    RechargeCfgHelper.Instance,
                    VipLevelUpCfgHelper.Instance,
                    SecretCommodityCfgDataHelper.Instance,
                    SkillOpenCfgHelper.Instance,
                    TaskCfgHelper.Instance,
                    ChapterCfgHelper.Instance,
                    FateRelationCfgDataHelper.Instance,
                    HegemonyCfgHelper.Instance,
                    HotActivityCfgDataHelper.Instance,
                    ItemBuyConditionsCfgDataHelper.Instance,
                    ItemRelatedCfgHelper.Instance,
                    LevelAttrCfgHelper.Instance,
                    MessageCfgHelper.Instance,
                    NoticeConfigHelper.Instance,
                    NpcAttDefHpHelper.Instance,
                    NpcCfgHelper.Instance,
                    NpcGenTacticsCfgHelper.Instance,
                    NpcPoolCfgHelper.Instance,
                    OfflinePvPCfgDataHelper.Instance,
                    PvpDataCfgHelper.Instance,
                    PvpRankRewardCfgDataHelper.Instance,
                    RankTimeCfgDataHelper.Instance,
                    RobActionCfgHelper.Instance,
                    RobotPoolCfgHelper.Instance,
                    SensitiveWordsCfgDataHelper.Instance,
                    SoundCfgDataHelper.Instance,
                    JobRoleCfgHelper.Instance,
                    RoleResCfgHelper.Instance,
                    JobAttrCfgHelper.Instance,
                    ServantCfgHelper.Instance,
                    ItemCfgHelper.Instance,
                    EquipResCfgHelper.Instance,
                    SkillCfgHelper.Instance,
                    SkillComboCfgHelper.Instance,
                    PowerStoreCfgHelper.Instance,
                    SkillLearnCfgHelper.Instance,
                    AiCfgHelper.Instance,
                    AiSelectCfgHelper.Instance,
                    GlobalConstCfgHelper.Instance,
                    BuffCfgHelper.Instance,
                    ColorCfgHelper.Instance,
                    LocalPlayerCfgHelper.Instance,
                    HeadResCfgHelper.Instance,
                    ActivityDefendCfgHelper.Instance,
                    ActivityCfgHelper.Instance,
                    FuncLimitCfgHelper.Instance,
                    EquipStarUpCfgHelper.Instance,
                    EnhanceFightingCfgDataHelper.Instance,
                    AtlasFateCfgDataHelper.Instance,
                    FateIntroductionCfgDataHelper.Instance,
                    LevelExpCfgHelper.Instance,
                    DungeonPresetDataHelper.Instance,
                    AttrMarkCfgHelper.Instance,
                    ConstSystemCfgHelper.Instance,
                    SplitRuleCfgDataHelper.Instance,
                    SplitDoublePoolCfgDataHelper.Instance,
                };
            }
        }

        /// <summary>
        /// Loads every table, then, once all have arrived (a missing file is logged and counts as
        /// arrived), calls Prepare on each in list order and then onLoaded. Prepare sees every
        /// table read, so one helper's indexes may use another table.
        /// </summary>
        public static void LoadAll( Action onLoaded )
        {
            IBinCfgLoader[] loaders = Loaders;
            ms_Pending = new List<IBinCfgLoader>( loaders );
            ms_OnAllLoaded = delegate
            {
                for ( int i = 0 ; i < loaders.Length ; i++ )
                {
                    loaders[i].Prepare();
                }
                if ( onLoaded != null )
                {
                    onLoaded();
                }
            };

            for ( int i = 0 ; i < loaders.Length ; i++ )
            {
                loaders[i].Load();
            }
        }

        /// <summary>
        /// Loads the TextAsset at path and hands its bytes to loader.OnDataLoaded on the frame it
        /// arrives. A table that can't be loaded is logged and left empty.
        /// </summary>
        public static void Load( string path, IBinCfgLoader loader )
        {
            int handleId = AssetManager.LoadSourceWrapper( path, null, delegate( AssetEventArgs args )
            {
                TextAsset text = args.source as TextAsset;
                if ( text != null )
                {
                    loader.OnDataLoaded( text.bytes );
                }
                else
                {
                    DebugHelper.LogError( "Config table not loaded: " + path );
                }
                Arrived( loader );
            } );

            if ( handleId == AssetManager.invaildId )
            {
                DebugHelper.LogError( "Config table not requested: " + path );
                Arrived( loader );
            }
        }

        /// <summary>
        /// A table's bytes are plain Thrift binary.
        /// </summary>
        public static TProtocol GetProtocol( byte[] bytes )
        {
            return new TBinaryProtocol( new TMemoryBuffer( bytes ) );
        }

        private static void Arrived( IBinCfgLoader loader )
        {
            if ( !ms_Pending.Remove( loader ) || ms_Pending.Count > 0 || ms_OnAllLoaded == null )
            {
                return;
            }

            Action onAllLoaded = ms_OnAllLoaded;
            ms_OnAllLoaded = null;
            onAllLoaded();
        }
    }
}
