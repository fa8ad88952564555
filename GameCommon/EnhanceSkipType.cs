/// <summary>
/// Values run from zero in declared order, so a stored or configured value breaks if entries are
/// reordered or inserted; append new targets at the end.
/// </summary>
public enum EnhanceSkipType
{
	ServantBag = 0,			    					// 随从背包
    TatlentBag,				    					// 天赋石背包
    EquipBag,				    					// 装备背包
    ServantAtlas,			    					// 随从图鉴
    EquipAtlas,				    					// 装备图鉴
    TalentAtlas,			    					// 天赋石图鉴
    Recharge,				    					// 充值界面
    JubaopenActivity,		    					// 聚宝盆活动界面
    EverydayTask,			    					// 每日任务界面
    AchievementTask, 		    					// 成就任务界面
    ServantFight,               					// 随从战斗
    DragonTowerActivity,        					// 金蝶塔
    /// <summary>
    /// ServantFight sub-pages follow their parent; the Academy, Venue and Defend entries are nine
    /// through eleven counting from FreeFight's index, i.e. values 13 to 15.
    /// </summary>
    ServantFight_Fighting,       					// 战斗
    ServantFight_Academy,      					    // 随从学院
    ServantFight_Venue,        					    // 切磋
    ServantFight_Defend,        					// 防守
    SecretShop_Dismantling,      					// 拆解
    SecretShop_SecretShop,     					    // 符文商店
    Recruit,                   					    // 招募
    HeroLevel_FirstPage,   					        // 绿色招贤
    HeroLevel_SecretShop,  					        // 橙色招贤
    OrdinaryLevel      					            // 自由招贤
};
