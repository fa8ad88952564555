//generated, do not edit

using GameCommon.Thrift;
using GameCommon;
using Thrift;
using Thrift.Processor;
using Thrift.Protocol;
using Thrift.Transport;


public enum DataChangeReasons
{
	UNKNOWN               		= 0,
	ACTIVITY_REWARD       		= 1,
	JBP_REWARD            		= 2,
	SIGN_UP_REWARD        		= 3,
	SEEK_HERO            		= 4,
	BATTLE_REWARD         		= 5,
	MISSION_REWARD        		= 6,
	SHOP_OP               		= 7,
	SECRETSHOP_OP         		= 8,
	SECRETSHOP_RESET      		= 9,
	USE_GIFT              		= 10,  //使用礼包
	USE_ITEM               		= 11, //使用道具
	SERVANT_EMPLOY        		= 12,
	SERVANT_HANDSEL       		= 13,
	SERVANT_TRANSPOWER    		= 14,
	SERVANT_TRAIN         		= 15,
	SERVANT_TRAIN_RESET   		= 16,
	SERVANT_INHERITANCE    		= 17,
	SERVANT_SKILL_LEVEL_UP    	= 18,
	SERVANT_UPGRADE       		= 19,
	SERVANT_INFERNAL_SOUL 		= 20,
	SERVANT_COVENANT_STAR_UP    = 21,
	SERVANT_COVENANT_INFERNAL_SOUL  = 22,
	EMPLOY_UPDATE_OP      		= 23,
	EQUIP_STRENGTHEN      		= 24,
	EQUIP_MIX             		= 25,
	EQUIP_SPLIT           		= 26,
	EQUIP_UPSTAR          		= 27,
	EQUIP_UPGRADE         		= 28,
	SKILL_OP              		= 29,
	EQUIP_OP              		= 30,
	TASK_OP               		= 31,
	TALENT_OP             		= 32,
	HEGEMONY_OP			  		= 33,
	RECHARGE_OP			  		= 34, 
	PVP_OP                		= 35,
	MISSION_RESPAWN		  		= 36,
	DRAGON_TOWER_RESPAWN  		= 37,
	MISSION_TRY_COUNT_RESET		= 38,
	RECOVERY_NOBUY              = 39,
	BUY_ENERGY                  = 40,
	BUY_POWER                   = 41,
	BUY_VIP_GIFT                = 42,
	EMAIL_ATTACHMENT            = 43,
	GM_OP               		= 44,
	OTHER_OP            		= 45,
}
