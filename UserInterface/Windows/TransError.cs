namespace UserInterface.Windows
{
	/// <summary>
	/// Trans错误.
	/// </summary>
	public enum TransError
	{
		/// <summary>
		/// The comments on the next two entries look swapped compared with their names.
		/// </summary>
		Null,		//没有错误
		TransItemNotEnough,		//点击转生没有选择转生符类型
		DontTrans,		//转生符不足以进行转生
		NotSelectTrans	//未选择副将进行转生
	}
}
