/*
 * Gathers constant resource names and prefixes for UI windows, along with integer codes for how a
 * pop-up window is entered. The class has no state or behaviour.
 */
namespace UserInterface.Windows
{
    public class UIDataBase
    {
        /// <summary>
        /// HeadResPath also ends in '/' and ServantJobPath ends in '_', so these are prefixes with
        /// a name appended.
        /// </summary>
        public const string BackGroundResPath = "Textures/UI/Background/";
        public const string BoxBtnNoSelectPath = "UI_Login_Button_12";
        public const string BoxBtnSelectPath = "UI_Login_Button_13";
        public const string EquipPosPath = "T_UI_Text_4";
        public const string EquipQualityPath = "T_UI_Text_3";
        public const string EquipStarPath = "UI_Common_Star_0";
        public const string HeadResPath = "Textures/UI/Head/";
        public const string ItemTypePath = "T_UI_Text_5";
        /// <summary>
        /// The four PopUpWindowEnterBy codes are the distinct values 0 to 3.
        /// </summary>
        public const int PopUpWindowEnterByGet = 3;
        public const int PopUpWindowEnterByPack = 0;
        public const int PopUpWindowEnterByServant = 1;
        public const int PopUpWindowEnterByView = 2;
        public const string ServantJobPath = "UI_Panels_Jobs_";
        public const string SpriteBtnNoSelectPath = "UI_Common_BackGround_1";
        public const string SpriteBtnSelectPath = "UI_Common_BackGround_2";
    }
}
