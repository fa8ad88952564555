/*
 * Holds static id counters shared by NPC generators: a default orgID plus starting values for
 * transporter orgIDs and batch.
 */
namespace GameWorld.Scene
{
    /// <summary>
    /// NPC生成器
    /// 根据配置信息生成NPC并返回其对象
    /// </summary>
    public class NpcGeneratorHelper
    {
        public NpcGeneratorHelper() { }
        public static short DefaultOrgID = -1;

        public static int TransporterDefaultBatchID = -1000;
        public static short TransporterDefaultOrgID = -1000;
    }
}
