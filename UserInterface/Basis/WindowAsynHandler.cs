namespace UserInterface.Basis
{
	/// <summary>
	/// Window异步委托处理.
	/// </summary>
	public delegate void WindowAsynHandler(UIWindow win, object data);
}
