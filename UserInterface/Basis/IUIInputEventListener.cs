namespace UserInterface.Basis
{
	/// <summary>
	/// Input Listener, support keyboard, mouse, controller input.
	/// 输入事件源监听器，可以监听键盘、鼠标与手柄输入.
	/// </summary>
	public interface IUIInputEventListener
	{
		/// <summary>
		/// On input click.输入事件点击.
		/// </summary>
		void OnInputClick();
		
		/// <summary>
		/// On input press.输入事件按下.
		/// </summary>
		/// <param name="isPressed">If set to <c>true</c> is pressed.</param>
		void OnInputPress(bool isPressed);

		/// <summary>
		/// On input hover.输入事件悬停.
		/// </summary>
		/// <param name="isOver">If set to <c>true</c> is over.</param>
		void OnInputHover(bool isOver);

		/// <summary>
		/// On input select.输入事件选择.
		/// </summary>
		/// <param name="isSelected">If set to <c>true</c> is selected.</param>
		void OnInputSelect(bool isSelected);
	}
}
