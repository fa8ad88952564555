namespace UserInterface.Windows
{
	/// <summary>
	/// 信息枚举.
	/// </summary>
	public enum MsgBoxElementMask
	{
		/// <summary>
		/// 确定.
		/// </summary>
		Ok = 1, 
		
		/// <summary>
		/// 取消.
		/// </summary>
		Cancel = 2, 
		
		/// <summary>
		/// 重试.
		/// </summary>
		Retry = 4
	}
}
