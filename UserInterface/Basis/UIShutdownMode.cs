namespace UserInterface.Basis
{
	/// <summary>
	/// UI隐藏的模式.
	/// </summary>
	public enum UIShutdownMode
	{
		/// <summary>
		/// 自动.
		/// </summary>
		Auto, 
		
		/// <summary>
		/// 隐藏.
		/// </summary>
		Hide, 
		
		/// <summary>
		/// 自定义.
		/// </summary>
		Custom
	}
}
