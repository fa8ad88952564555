namespace UserInterface.Windows
{
	/// <summary>
	/// 训练类型: the attributes a servant trains (its train_record_ keys).
	/// </summary>
	public enum TrainType
	{
		Religious = 0,
		Master = 1,
		Enhance = 2,
	}
}
