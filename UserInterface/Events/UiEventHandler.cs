namespace UserInterface.Events
{
	/// <summary>
	/// UI事件处理者.
	/// </summary>
	public delegate void UiEventHandler(params object[] parameters);
}
