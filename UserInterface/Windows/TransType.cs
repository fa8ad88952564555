namespace UserInterface.Windows
{
	/// <summary>
	/// 转生符类型.
	/// </summary>
	public enum TransType
	{
		/// <summary>
		/// OrdinaryTrans is 0; the rest follow in order.
		/// </summary>
		OrdinaryTrans,	//继承等级转生
		SpecialTrans,	//继承转生符转生
		PerfectTrans	//完美转生
	}
}
