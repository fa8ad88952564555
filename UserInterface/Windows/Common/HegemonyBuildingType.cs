namespace UserInterface.Windows.Common
{
	public enum HegemonyBuildingType
	{
		/// <summary>
		/// Values start at 1, so 0 is not a valid building type.
		/// </summary>
		SHUAIYIN = 1,	//帅营 
		XIAOCHANG = 2,	//校场
		JUNJIYIN = 3,	//军机营
		SHUYUAN = 4,	//书院
	}
}
