/*
 * Builds the NPCs for one level of a tower-style defend activity. Init stores the tactic spawn
 * pool, the protocol data listing which tactics and class ids to spawn, and the activity config
 * holding per-level tower stats and per-class multipliers. CreateThisLevel loads the level's tower
 * stats into monsterGenData. It then sends every class id of every tactic through CreateNpc →
 * MakeNpcData → MakeMonsterData or MakeFuncNpcData → DragonTowerMakeMonsterData → CreateByData.
 * Ids come from the static DefaultOrgID counter in NpcGeneratorHelper.
 */
using System;
using CoreSystem.Basis;
using GameObj;
using GameObj.Interfaces;
using GameObj.Configs;
using CoreSystem.Assistant;
using GameCommon;

namespace GameWorld.Scene
{
    public class ActivityNpcGenerator : NpcGeneratorHelper
    {
        /// <summary>
        /// Indexed by tactic_id_; each entry gives a batch, a camp, one spawn point and per-class
        /// spawn settings.
        /// </summary>
        private TacticsNpcSpawnPool npcGeneratorStrategy;
        /// <summary>
        /// Set by CreateThisLevel for the current level and read by DragonTowerMakeMonsterData, so
        /// monster data built outside CreateThisLevel sees whatever level was last loaded, or null.
        /// </summary>
        private DragonTowerData monsterGenData = null;   //用于制作怪物的怪物生成基本数据
        private ActivityDefendData DragonCfgData = null;
        private DefendActivityData npcGenData;           //protocol数据
        public ActivityNpcGenerator()
        {}

        /// <summary>
        /// Must be called before CreateThisLevel, which reads all three fields.
        /// </summary>
        public void Init(TacticsNpcSpawnPool cfg ,DefendActivityData data,ActivityDefendData DragonCfg)
        {
            npcGeneratorStrategy = cfg;
            npcGenData = data;
            DragonCfgData = DragonCfg;
        }

        /// <summary>
        /// 根据评级找出对应的相关数据
        /// </summary>
        public TacticsNpcSpawnNpc GetTacticsNpcSpawnNpc(NpcGenTactic cfg, short classid)
        {
            // Linear search returning the first entry whose class id matches; later entries with
            // the same id are never reached.
            for (int i = 0; i < cfg.npcs_.Count; i++)
            {
                TacticsNpcSpawnNpc _cfg = cfg.npcs_[i];
                if (_cfg.class_id_ == classid)
                {
                    return _cfg;
                }
            }
            DebugHelper.Log("没有该怪物的TacticsNpcSpawnNpc数据！GetTacticsNpcSpawnNpc()");
            // On a miss a blank entry carrying only the class id is returned, so the NPC still
            // spawns but takes that type's default values, such as ai_id_.
            return new TacticsNpcSpawnNpc() { class_id_ = classid};
        }
        /// <summary>
        /// 根据当前关卡生成怪物
        /// </summary>
        public CoreSystem.Basis.Map<long, Npc> CreateThisLevel(int Curr, PrepareSkillEffectsHandler effectsHandler)
        {
            // Cleared first so a failed lookup leaves no earlier level's stats behind.
            monsterGenData = null;
            CoreSystem.Basis.Map<long, Npc> result = new CoreSystem.Basis.Map<long, Npc>();
            // The level number is cast to short for the lookup; a level with no tower data yields
            // an empty map rather than an error.
            if (DragonCfgData.tower_datas_.TryGetValue((short)Curr, out monsterGenData) == false)
            {
                return result;
            }
            for (int i = 0; i < npcGenData.gen_npc_.tactics_.Count; i++)
            {
                NpcGenTacticData data = npcGenData.gen_npc_.tactics_[i];
                // Each protocol tactic names its spawn config by id, and every class id under it
                // spawns at that config's single spawn point.
                NpcGenTactic cfg = npcGeneratorStrategy.npcspawns_[data.tactic_id_];
                for (int k = 0; k < data.class_id_.Count; k++)   //怪物类型ID:short
                {
                    short classid = data.class_id_[k];
                    Npc npc = CreateNpc(cfg, classid);
                    // AI config is taken from the ai_id_ the spawn entry gave the NPC, while
                    // skills come from the class's skill_pool_.
                    AiCfgDataHelper aiCfg = AiCfgHelper.Instance.Get(npc.CreatureData.ai_id_);
                    NpcClassData npcClassData = NpcCfgHelper.Instance.Get(classid);
                    // effectsHandler is optional; when it is null the NPCs get no skill effects
                    // prepared.
                    if (null != effectsHandler)
                    {
                        // GetOrgID recovers the orgID that GenID packed into the id, i.e. the
                        // DefaultOrgID value taken for this NPC.
                        effectsHandler(npc, NpcIDPolicy.GetOrgID(npc.CreatureData.id_), aiCfg, npcClassData.skill_pool_);
                    }
                    npc.BatchID = cfg.batch_id_;
                    npc.pos_.Clone(cfg.spawn_point_.pos_);
                    // Degrees to radians: a direction of 90 gives π/2 ≈ 1.571.
                    npc.direction_ = Math.PI * cfg.spawn_point_.direction_ / 180;
                    // Keyed by NPC id; each GenID call takes a fresh orgID, so NPCs of one level
                    // get distinct keys.
                    result[npc.NpcData.id_] = npc;
                }
            }
            return result;
        }
        /// <summary>
        /// 根据数据创建怪物
        /// </summary>
        private Npc CreateNpc(NpcGenTactic cfg, short classid)
        {
            // Runs in this order because MakeNpcData needs both the spawn entry (for ai_id_) and
            // the class data.
            TacticsNpcSpawnNpc fiexdata = GetTacticsNpcSpawnNpc(cfg, classid);
            NpcClassData classData = NpcCfgHelper.Instance.Get(classid);
            NpcInfo npcData = MakeNpcData(classData, fiexdata, cfg);
            return CreateByData(npcData, classData);
        }
        /// <summary>
        /// 根据NPC info创建NPC对象
        /// </summary>
        /// <param name="data">npc数据</param>
        /// <param name="classData">配置数据</param>
        /// <returns></returns>
        public Npc CreateByData(NpcInfo data, NpcClassData classData)
        {
            // The subtype is read back from type_flag_, which GenType built from classData.type_,
            // so it matches the branch MakeNpcData took and the cast to MonsterInfo or
            // FunctionNpcInfo fits.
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
                    // Any other subtype gets no object; MakeNpcData has already returned null for
                    // such types.
                    return null;
            }
            //设置NPC的相关属性信息
            npc.IdleSpeed = classData.idle_speed_;
            npc.FightSpeed = classData.fight_speed_;
            npc.WeaponResIDLeft = classData.weapon_res_id_left_;
            npc.WeaponResIDRight = classData.weapon_res_id_right_;
            npc.RecycleDelay = classData.recycle_delay_;
            npc.AllowDeadType = (byte)classData.allow_dead_type_;

            return npc;
        }
        /// <summary>
        /// 创建一个怪物制作时的数据
        /// </summary>
        /// <param name="classData">怪物模板</param>
        /// <param name="cfg">Protocol数据</param>
        /// <returns></returns>
        private NpcInfo MakeNpcData(NpcClassData classData, TacticsNpcSpawnNpc cfg,NpcGenTactic spawnPointCfg)
        {
            // Only MONSTER and FUNC class types produce data; any other type gives null. Both
            // kinds go through the tower stat scaling.
            switch ((NpcTypes)classData.type_)
            {
                case NpcTypes.MONSTER:
                    return MakeMonsterData(classData, cfg,spawnPointCfg);
                case NpcTypes.FUNC:
                    return MakeFuncNpcData(classData, cfg,spawnPointCfg);
                default:
                    return null;
            }
        }
        /// <summary>
        /// 根据神界部分数据计算怪物的相关数据
        /// </summary>
        private void DragonTowerMakeMonsterData(NpcInfo npc, DragonTowerMonsterData data)
        {
            // def_ is the level's base defence times the class's defend_rate_, set first because
            // max_hp_ reads npc.def_. Example: def_ 100 with defend_rate_ 0.5 gives 50.
            npc.def_ = (int)(monsterGenData.def_ * data.defend_rate_);
            npc.max_hp_ = (int)((monsterGenData.atk_ - npc.def_ * GlobalConstCfgHelper.Instance.coefficient_def_) * GlobalConstCfgHelper.Instance.init_hurt_effrate_ * monsterGenData.skill_rate_ * data.alive_time_);
            // A monster starts at full health.
            npc.hp_ = npc.max_hp_;
            // alive_time_, skill_rate_ and init_hurt_effrate_ are divisors here, so a zero in any
            // of them breaks the attack value.
            npc.atk_ = (int)(monsterGenData.hp_ * data.hurt_rate_ / data.alive_time_ / monsterGenData.skill_rate_ / GlobalConstCfgHelper.Instance.init_hurt_effrate_ + monsterGenData.def_ * data.defend_rate_);
            // Level comes from the tower data, not from the class table.
            npc.level_ = monsterGenData.level_;
        }
        /// <summary>
        /// 根据怪物的相关配置信息得到怪物对应的相关属性 普通怪
        /// </summary>
        /// <param name="classData">怪物配置表中对应该怪物的信息</param>
        /// <param name="cfg">protocol中该怪物的信息</param>
        /// <returns></returns>
        private MonsterInfo MakeMonsterData(NpcClassData classData, TacticsNpcSpawnNpc cfg,NpcGenTactic spawnPointCfg)
        {
            MonsterInfo info = new MonsterInfo();
            // The camp fills the third GenID slot here.
            info.id_ = GenID(classData, spawnPointCfg.camp_);
            info.type_flag_ = GenType(classData, (byte)classData.type_);
            info.elite_type_ = classData.elite_type_;

            info.camp_ = spawnPointCfg.camp_;
            info.name_ = classData.name_;
            info.can_be_attack_ = (sbyte)(classData.attackable_ ? 1 : 0);

            DragonTowerMonsterData dragonTowerMonster = null;
            // Class ids missing from monster_datas_ are only logged; def_, hp_, max_hp_, atk_ and
            // level_ then keep whatever a new MonsterInfo holds.
            if (DragonCfgData.monster_datas_.TryGetValue(classData.class_id_,out dragonTowerMonster))
            {
                DragonTowerMakeMonsterData(info, dragonTowerMonster);
            }
            else
            {
                DebugHelper.Log("ClassID:" + classData.class_id_ + "DragonTowerMonsterData未找到");
            }

            info.hit_ = classData.hit_;
            info.atk_float_ = classData.atk_float_;
            // Idle speed is stored scaled by 100 as a short, e.g. 1.25 becomes 125.
            info.speed_ = (short)(classData.idle_speed_ * 100d);
            info.ai_id_ = cfg.ai_id_;
            info.res_id_ = classData.res_id_;
            info.pos_.Clone(spawnPointCfg.spawn_point_.pos_);
            info.direction_ = Math.PI * spawnPointCfg.spawn_point_.direction_ / 180.0;
            info.job_type_ = classData.job_type_;
            return info;
        }

        /// <summary>
        /// 根据怪物的相关配置信息得到怪物对应的相关属性 死亡时执行脚本
        /// </summary>
        /// <param name="classData">怪物配置表中对应该怪物的信息</param>
        /// <param name="cfg">protocol中该怪物的信息</param>
        /// <returns></returns>
        private FunctionNpcInfo MakeFuncNpcData(NpcClassData classData, TacticsNpcSpawnNpc cfg, NpcGenTactic spawnPointCfg)
        {
            FunctionNpcInfo info = new FunctionNpcInfo();
            info.id_ = GenID(classData, spawnPointCfg.camp_);
            info.type_flag_ = GenType(classData, (byte)classData.type_);
            info.elite_type_ = classData.elite_type_;

            info.camp_ = spawnPointCfg.camp_;
            info.name_ = classData.name_;
            info.can_be_attack_ = (sbyte)(classData.attackable_ ? 1 : 0);
            DragonTowerMonsterData dragonTowerMonster = null;
            // Function NPCs get the same tower stat scaling as monsters.
            if (DragonCfgData.monster_datas_.TryGetValue(classData.class_id_, out dragonTowerMonster))
            {
                DragonTowerMakeMonsterData(info, dragonTowerMonster);
            }
            else
            {
                DebugHelper.Log("ClassID:" + classData.class_id_ + "DragonTowerMonsterData未找到");
            }
            info.hit_ = classData.hit_;
            info.speed_ = (short)(classData.idle_speed_ * 100d);
            info.ai_id_ = cfg.ai_id_;
            info.atk_float_ = classData.atk_float_;
            info.res_id_ = classData.res_id_;
            info.pos_.Clone(spawnPointCfg.spawn_point_.pos_);
            info.direction_ = Math.PI * spawnPointCfg.spawn_point_.direction_ / 180.0;
            info.job_type_ = classData.job_type_;
            return info;
        }

        private long GenID(NpcClassData cfg, short camp)
        {
            short classID = cfg.class_id_;
            // Post-decrement on a static counter: the first NPC takes -1, the next -2 and so on,
            // continuing across levels and generator instances with no reset here.
            short orgID = DefaultOrgID--;
            return NpcIDPolicy.GenID(classID, orgID, camp);
        }

        private short GenType(NpcClassData cfg, byte subType)
        {
            // Packs the NPC catalog, server ownership and the subtype into one code, which
            // CreateByData unpacks again.
            return BaseTypePolicy.GenType(ObjCatalog.OBJ_NPC, (byte)OwnerType.SERVER, subType);
        }

    }
}
