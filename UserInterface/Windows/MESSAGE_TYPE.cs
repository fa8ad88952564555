/*
 * Message targets numbered from 0: NONE, then five window kinds.
 */
namespace UserInterface.Windows
{
	public enum MESSAGE_TYPE
	{
		NONE = 0,
		FIGHT_CONFIG_WINDOW,
		HEGEMONEY_DEFEND_WINDOW,
		HEGEMONEY_SHUAIYING_WINDOW,
		HEGEMONEY_XIAOCHANG_WINDOW,
		RECRUIT_SOUL_WINDOW
	}
}
