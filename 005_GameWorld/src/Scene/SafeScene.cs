using GameObj;
using GameObj.Configs;

namespace GameWorld.Scene
{
    /// <summary>
    /// 主城: the town. The local player's fighting servant walks it; its traps lead on.
    /// </summary>
    public class SafeScene : FightScene
    {
        public SafeScene(int sceneID, SceneCfgDataHelper sceneCfg)
            : base(sceneID, sceneCfg)
        {
        }

        public override void OnSceneLoaded()
        {
            base.OnSceneLoaded();
            CreateTraps();
            CreateNpcByBatch(0);
        }

    }

    /// <summary>
    /// 活动场景: a mission run as an activity (the dragon tower's waves ...).
    /// </summary>
    public class ActivityScene : MissionScene
    {
        public ActivityScene(int sceneID, SceneCfgDataHelper sceneCfg)
            : base(sceneID, sceneCfg)
        {
        }
    }
}
