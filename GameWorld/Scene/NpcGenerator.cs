/*
 * Builds scene NPCs from a map of spawn configs keyed by orgID, handed in through Init before any
 * other call. CreateAll and CreateAllWithLevel walk every spawn entry through CreateBySpawnData.
 * That method looks up class data, builds a protocol info record with MakeNpcData, turns it into a
 * Monster or FuncNpc in CreateByData and places it, after which the bulk methods prepare skill
 * effects through the caller's handler. Single NPCs can also be made by orgID, by class id with a
 * fresh spawn config, or from given class and spawn data. CreateTrap follows its own path, drawing
 * ids from the static transporter counters in NpcGeneratorHelper.
 */
using System;
using CoreSystem.Basis;
using GameObj;
using GameObj.Interfaces;
using GameObj.Configs;
using GameCommon;


namespace GameWorld.Scene
{
    /// <summary>
    /// NPC生成器
    /// 根据配置信息生成NPC并返回其对象
    /// </summary>
    public class NpcGenerator : NpcGeneratorHelper
    {
        /// <summary>
        /// Keyed by orgID; GetNpcSpawnData and CreateByOrgID look entries up by that key, and the
        /// bulk creators iterate it with Begin/Next.
        /// </summary>
        private Map<short, NpcSpawnCfg> npcSpawnData;
        /// <summary>
        /// Per-instance counter for spawn entries whose orgID is 0; it is pre-incremented, so the
        /// first such NPC gets 1.
        /// </summary>
        private short dynamicBaseID = 0;

        /// <summary>
        /// Holds the spawn entry being processed in CreateAllWithLevel; after that runs it refers
        /// to the last entry visited.
        /// </summary>
        private NpcSpawnCfg LevelspawnCfg = new NpcSpawnCfg();
        public NpcGenerator() { }

        public void Init(Map<short, NpcSpawnCfg> npcSpawnData)
        {
            this.npcSpawnData = npcSpawnData;
        }

        /// <summary>
        /// 获得NPC出生点配置信息
        /// </summary>
        public NpcSpawnCfg GetNpcSpawnData(short orgID)
        {
            NpcSpawnCfg data = null;
            // A missing orgID gives null, which CreateByOrgID reports and passes on as a null
            // result.
            npcSpawnData.TryGetValue(orgID, out data);
            return data;
        }

        /// <summary>
        /// 根据怪物数据创建怪物
        /// </summary>
        /// <param name="effectsHandler">技能效果处理</param>
        /// <param name="npcClassData">怪物类型配置数据</param>
        /// <param name="cfg">出生点配置</param>
        /// <returns></returns>
        public Npc CreateNpcByData(PrepareSkillEffectsHandler effectsHandler, NpcClassData npcClassData,NpcSpawnCfg cfg)
        {
            // A class type other than MONSTER or FUNC yields null data and so no NPC.
            NpcInfo npcData = MakeNpcData(npcClassData, cfg);
            if (null == npcData)
            {
                return null;
            }

            Npc npc = CreateByData(npcData, npcClassData);
            // Batch, position and facing come from the spawn config; direction is degrees turned
            // to radians, so 180 gives π.
            npc.BatchID = cfg.batch_id_;
            npc.pos_.Clone(cfg.pos_);
            npc.direction_ = Math.PI * cfg.direction_ / 180;
            if (npc != null)
            {
                AiCfgDataHelper aiCfg = AiCfgHelper.Instance.Get(cfg.ai_id_);
                if (null != npcClassData)
                {
                    // The orgID handed to the handler is the spawn config's own, so it stays 0
                    // even when GenID built a dynamic id.
                    effectsHandler(npc, cfg.org_id_, aiCfg, npcClassData.skill_pool_);
                }
            }
            return npc;
        }

        /// <summary>
        /// 创建并返回配置文件中的所有怪物
        /// </summary>
        public CoreSystem.Basis.Map<long, Npc> CreateAll(PrepareSkillEffectsHandler effectsHandler)
        {
            CoreSystem.Basis.Map<long, Npc> npcs = new CoreSystem.Basis.Map<long, Npc>();
            // Begin resets the map's cursor and Next advances it, so this loop visits each spawn
            // entry once.
            npcSpawnData.Begin();
            while (npcSpawnData.Next())
            {
                NpcSpawnCfg cfg = npcSpawnData.Value;//得到该的生成点信息
                // Entries with missing class config or an unsupported type return null and are
                // skipped here after CreateBySpawnData logs the missing class.
                Npc npc = CreateBySpawnData(cfg);
                if (null != npc)
                {
                    npcs[npc.NpcData.id_] = npc;
                    NpcClassData npcClassData = NpcCfgHelper.Instance.Get(cfg.class_id_);
                    AiCfgDataHelper aiCfg = AiCfgHelper.Instance.Get(cfg.ai_id_);
                    if (null != npcClassData)
                    {
                        // The handler is called without a null check here, so callers of the bulk
                        // creators must pass one.
                        effectsHandler(npc, cfg.org_id_, aiCfg, npcClassData.skill_pool_);
                    }
                }
            }
            return npcs;
        }


        /// <summary>
        /// 创建并返回配置文件中的所有怪物并且修改他们的等级
        /// </summary>
        public CoreSystem.Basis.Map<long, Npc> CreateAllWithLevel(short level, PrepareSkillEffectsHandler effectsHandler)
        {
            CoreSystem.Basis.Map<long, Npc> npcs = new CoreSystem.Basis.Map<long, Npc>();
            npcSpawnData.Begin();
            while (npcSpawnData.Next())
            {
                // Setting the level writes into the shared config object stored in npcSpawnData.
                // The original level is restored right after the NPC is created.
                LevelspawnCfg = npcSpawnData.Value;//得到该的生成点信息
                var originalLevel = LevelspawnCfg.level_;
                // A level above 0 switches MakeMonsterData from class stats to level-table stats;
                // 0 or less keeps class stats.
                LevelspawnCfg.level_ = level;
                Npc npc = CreateBySpawnData(LevelspawnCfg);
                LevelspawnCfg.level_ = originalLevel;
                if (null != npc)
                {
                    npcs[npc.NpcData.id_] = npc;
                    // LevelspawnCfg still refers to the same entry here, so class, AI and orgID
                    // match the NPC just made.
                    NpcClassData npcClassData = NpcCfgHelper.Instance.Get(LevelspawnCfg.class_id_);
                    AiCfgDataHelper aiCfg = AiCfgHelper.Instance.Get(LevelspawnCfg.ai_id_);
                    if (null != npcClassData)
                    {
                        effectsHandler(npc, LevelspawnCfg.org_id_, aiCfg, npcClassData.skill_pool_);
                    }
                }
            }
            return npcs;
        }

        /// <summary>
        /// 根据orgID创建对应的怪物
        /// </summary>
        /// <param name="orgID">origID</param>
        /// <returns>对应的怪物或null</returns>
        public Npc CreateByOrgID(short orgID)
        {
            NpcSpawnCfg cfg = GetNpcSpawnData(orgID);
            if (null == cfg)
            {
                // Reports to the console and returns null rather than throwing.
                System.Console.WriteLine("指定的刷怪项不存在:{0}", orgID);
                return null;
            }
            return CreateBySpawnData(cfg);
        }

        /// <summary>
        /// 根据ClassID创建对应的怪物
        /// </summary>
        public Npc CreateByClassID(short classID)
        {
            NpcClassData npcConfigData = NpcCfgHelper.Instance.Get(classID);
            if (null == npcConfigData)
            {
                System.Console.WriteLine("指定的怪物类型配置项不存在:{0}", classID);
                return null;
            }

            // Camp, AI, position and orgID all come from a freshly made NpcSpawnCfg, and unlike
            // CreateBySpawnData no batch, position or direction is set on the NPC afterwards.
            NpcInfo npcData = MakeNpcData(npcConfigData, new NpcSpawnCfg());//临时生成地图配置  获得Protocol的Npcinfo
            if (null == npcData)
            {
                return null;
            }

            return CreateByData(npcData, npcConfigData);
        }

        /// <summary>
        /// 创建传送门（特殊法术接口）
        /// </summary>
        public Trap CreateTrap(TrapCfgHelper cfg)
        {
            NpcClassData npcConfigData = NpcCfgHelper.Instance.Get(cfg.data.class_id_);
            if (null == npcConfigData)
            {
                System.Console.WriteLine("指定的怪物类型配置项不存在:{0}", cfg.data.class_id_);
                return null;
            }

            NpcSpawnCfg spawn = new NpcSpawnCfg();
            // Each trap takes the next transporter orgID, counting down from -1000 (-1000, -1001,
            // …) through a static counter; all traps share batch -1000.
            spawn.org_id_ = TransporterDefaultOrgID--;
            spawn.batch_id_ = TransporterDefaultBatchID;
            spawn.ai_id_ = cfg.data.ai_id_;
            // The info type still follows the class config, so a class whose type is neither
            // MONSTER nor FUNC gives no trap.
            NpcInfo npcData = MakeNpcData(npcConfigData, spawn);//临时生成地图配置  获得Protocol的Npcinfo
            if (null == npcData)
            {
                return null;
            }

            // Placement comes from the trap config's point and degree direction and is written to
            // both the info record and, after construction, the Trap object.
            npcData.pos_.Clone(cfg.data.pt_);
            npcData.direction_ = Math.PI * cfg.data.direction_ / 180;

            // The Trap is built directly rather than through CreateByData, so the speed, weapon
            // and death fields are copied by hand below.
            Trap npc = new Trap(cfg, npcData);
            npc.BatchID = TransporterDefaultBatchID;
            npc.pos_.Clone(cfg.data.pt_);
            npc.direction_ = Math.PI * cfg.data.direction_ / 180;

            npc.IdleSpeed = npcConfigData.idle_speed_;
            npc.FightSpeed = npcConfigData.fight_speed_;
            npc.WeaponResIDLeft = npcConfigData.weapon_res_id_left_;
            npc.WeaponResIDRight = npcConfigData.weapon_res_id_right_;
            npc.AllowDeadType = (byte)npcConfigData.allow_dead_type_;

            return npc;
        }

        /// <summary>
        /// 根据NPC info创建NPC对象
        /// </summary>
        /// <param name="data">npc数据</param>
        /// <param name="classData">配置数据</param>
        /// <returns></returns>
        public Npc CreateByData(NpcInfo data, NpcClassData classData)
        {
            // The subtype read from type_flag_ matches the classData.type_ branch MakeNpcData
            // took, so the cast to the info subclass fits.
            NpcTypes subType = (NpcTypes)BaseTypePolicy.SubType(data.type_flag_);
            Npc npc = null;
            switch (subType)
            {
                case NpcTypes.MONSTER:
                    npc = new Monster((MonsterInfo)data);
                    break;
                case NpcTypes.FUNC:
                    npc = new FuncNpc((FunctionNpcInfo)data);
                    break;
                default:
                    return null;
            }

            npc.IdleSpeed = classData.idle_speed_;
            npc.FightSpeed = classData.fight_speed_;
            npc.WeaponResIDLeft = classData.weapon_res_id_left_;
            npc.WeaponResIDRight = classData.weapon_res_id_right_;
            npc.RecycleDelay = classData.recycle_delay_;
            npc.AllowDeadType = (byte)classData.allow_dead_type_;

            return npc;
        }

        /// <summary>
        /// 根据出生点生成NPC
        /// </summary>
        private Npc CreateBySpawnData(NpcSpawnCfg cfg)
        {
            NpcClassData npcConfigData = NpcCfgHelper.Instance.Get(cfg.class_id_);
            if (null == npcConfigData)
            {
                System.Console.WriteLine("指定的怪物类型配置项不存在:{0}", cfg.class_id_);
                return null;
            }

            NpcInfo npcData = MakeNpcData(npcConfigData, cfg);//临时生成地图配置  获得Protocol的Npcinfo
            if (null == npcData)
            {
                return null;
            }

            // MakeNpcData has already rejected unsupported types, so npcData here is a MonsterInfo
            // or FunctionNpcInfo and CreateByData has a matching branch.
            Npc npc = CreateByData(npcData, npcConfigData);
            npc.BatchID = cfg.batch_id_;
            npc.pos_.Clone(cfg.pos_);
            npc.direction_ = Math.PI * cfg.direction_ / 180;

            return npc;
        }

        /// <summary>
        /// 根据NPC配置数据, 制造出NPC初始数据
        /// </summary>
        /// <param name="classData">NPC类型配置数据</param>
        /// <param name="cfg">地图配置</param>
        /// <returns></returns>
        private NpcInfo MakeNpcData(NpcClassData classData, NpcSpawnCfg cfg)
        {
            // The branch picks the info subclass; its type_flag_ later decides which Npc class
            // CreateByData builds.
            switch ((NpcTypes)classData.type_)
            {
                case NpcTypes.MONSTER:
                    return MakeMonsterData(classData, cfg);
                case NpcTypes.FUNC:
                    return MakeFuncNpcData(classData, cfg);
                default:
                    return null;
            }
        }

        private MonsterInfo MakeMonsterData(NpcClassData classData, NpcSpawnCfg cfg)
        {

            MonsterInfo info = new MonsterInfo();
            // The spawn config's orgID feeds the id; 0 makes GenID draw a dynamic number instead.
            info.id_ = GenID(classData, cfg.org_id_);
            info.type_flag_ = GenType(classData, (byte)classData.type_);
            info.elite_type_ = classData.elite_type_;

            info.can_be_attack_ = (sbyte)(classData.attackable_ ? 1 : 0);
            info.camp_ = cfg.camp_;
            info.name_ = classData.name_;
            info.atk_float_ = classData.atk_float_;
            // Idle speed is stored times 100 as a short, e.g. 2.5 becomes 250.
            info.speed_ = (short)(classData.idle_speed_ * 100d);
            info.ai_id_ = cfg.ai_id_;
            info.res_id_ = classData.res_id_;
            info.pos_.Clone(cfg.pos_);
            info.direction_ = Math.PI * cfg.direction_ / 180;

            info.job_type_ = classData.job_type_;

            // Level 0 or below, or a missing level or attribute-fix entry further down, all fall
            // back to the class table's own stats.
            if (cfg.level_ <= 0)
            {
                info.level_ = classData.level_;
                info.hp_ = classData.hp_;
                info.max_hp_ = classData.max_hp_;
                info.atk_ = classData.atk_;
                info.def_ = classData.def_;
                info.hit_ = classData.hit_;
            }
            else
            {
                LevelAttrData levelData = LevelAttrCfgHelper.Instance.Get(cfg.level_);
                NpcAttrFixCfg npcFixData = NpcCfgHelper.Instance.GetNpcAttrFixData(classData.attr_fix_id_);

                if (levelData == null || npcFixData == null)
                {
                    info.level_ = classData.level_;
                    info.hp_ = classData.hp_;
                    info.max_hp_ = classData.max_hp_;
                    info.atk_ = classData.atk_;
                    info.def_ = classData.def_;
                    info.hit_ = classData.hit_;
                }
                else
                {
                    double init_hurt_effrate = GlobalConstCfgHelper.Instance.init_hurt_effrate_;
                    double COEFFICIENT_DEF = GlobalConstCfgHelper.Instance.coefficient_def_;

                    info.level_ = cfg.level_;
                    // def_ is set first because max_hp_ uses it. Example: base_def_ 100 and
                    // def_rate_ 0.5 give def 50; with base_atk_ 200, COEFFICIENT_DEF 1,
                    // init_hurt_effrate 1, alive_time_ 10 and skill_hurt_rate_ 1, max_hp = (200 −
                    // 50) × 10 = 1500.
                    info.def_ = (int)(levelData.base_def_ * npcFixData.def_rate_);
                    // alive_time_, skill_hurt_rate_ and init_hurt_effrate are divisors, so a zero
                    // in any of those configs breaks atk_.
                    info.atk_ = (int)(levelData.base_hp_ * npcFixData.hurt_rate_ / npcFixData.alive_time_ / levelData.skill_hurt_rate_ / init_hurt_effrate + levelData.base_def_ * COEFFICIENT_DEF);

                    info.max_hp_ = (int)((levelData.base_atk_ - info.def_ * COEFFICIENT_DEF) * init_hurt_effrate * npcFixData.alive_time_ * levelData.skill_hurt_rate_);
                    info.hp_ = info.max_hp_;
                    // Hit always comes from class data, whatever the level.
                    info.hit_ = classData.hit_;

                }

            }

            return info;
        }

        /// <summary>
        /// 根据NPC配置数据和地图配置, 制造出功能NPC初始数据
        /// </summary>
        /// <param name="classData">NPC配置数据</param>
        /// <returns></returns>
        private FunctionNpcInfo MakeFuncNpcData(NpcClassData classData, NpcSpawnCfg cfg)
        {

            // Function NPCs use class stats regardless of the spawn level, and they carry the
            // spawn's talk script id.
            FunctionNpcInfo info = new FunctionNpcInfo();
            info.id_ = GenID(classData, cfg.org_id_);
            info.type_flag_ = GenType(classData, (byte)classData.type_);
            info.elite_type_ = classData.elite_type_;

            info.can_be_attack_ = (sbyte)(classData.attackable_ ? 1 : 0);
            info.camp_ = cfg.camp_;
            info.name_ = classData.name_;
            info.hp_ = classData.hp_;
            info.max_hp_ = classData.max_hp_;
            info.atk_ = classData.atk_;
            info.def_ = classData.def_;
            info.hit_ = classData.hit_;
            info.speed_ = (short)(classData.idle_speed_ * 100d);
            info.ai_id_ = cfg.ai_id_;
            info.atk_float_ = classData.atk_float_;
            info.res_id_ = classData.res_id_;
            info.pos_.Clone(cfg.pos_);
            info.direction_ = Math.PI * cfg.direction_ / 180;
            info.talk_script_id_ = cfg.talk_id_;

            info.job_type_ = classData.job_type_;

            return info;
        }

        private long GenID(NpcClassData cfg, short orgID)
        {
            // orgID 0 marks a dynamic spawn: the id then uses orgID 0 and the next counter value,
            // e.g. 1, 2, 3 for three such NPCs from this instance; any other orgID is used with 0
            // in the last slot.
            if (orgID == 0)
                return NpcIDPolicy.GenID(cfg.class_id_, 0, ++dynamicBaseID);//动态ID的orgID生成
            else
                return NpcIDPolicy.GenID(cfg.class_id_, orgID, 0);
        }

        /// <summary>
        /// 生成类型编码
        /// </summary>
        /// <param name="cfg"></param>
        /// <param name="subType"></param>
        /// <returns></returns>
        private short GenType(NpcClassData cfg, byte subType)
        {
            // Packs the NPC catalog, server ownership and the class type into the flag that
            // CreateByData reads back.
            return BaseTypePolicy.GenType(ObjCatalog.OBJ_NPC, (byte)OwnerType.SERVER, subType);
        }

    }
}
