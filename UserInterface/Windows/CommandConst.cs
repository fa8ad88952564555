namespace UserInterface.Windows
{
	/// <summary>
	/// The command codes a server reply gives a window through UIManager.Command (PvpWindow: 1 the
	/// offline arena's opponent list, 2 the arena ranking).
	/// </summary>
	public static class CommandConst
	{
		public const int UPDATE_RANK = 2;
	}
}
