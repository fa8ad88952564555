namespace UserInterface.Windows
{
	/// <summary>
	/// Used to determine the source of the request to open the popup window while recruiting the servant.
	/// </summary>
	public enum OpenAtlasHandBookPopupWindowType
	{
		/// <summary>
		/// UnOpen is 0, the default.
		/// </summary>
		UnOpen, 
		Open
	}
}
