namespace UserInterface.Windows
{
	/// <summary>
	/// The server's code of the PvP (bet arena) ranking, as its detail request sends it.
	/// </summary>
	public enum RankingType
	{
		pvp_rank = 8
	}
}
