using UnityEngine;
using UserInterface.Basis;

namespace UserInterface.Windows
{
    /// <summary>
    /// 获得提示弹窗: while open, shows what the player just got: the money change
    /// (ChangeMoneyRsp) and the power or energy change (ChangePowerOrEnergyRsp), by type.
    /// </summary>
    [AddComponentMenu("SylaNo/UIWindows/GetPromptPopUpWindow")]
    public sealed class GetPromptPopUpWindow : UIWindow
    {
        [SerializeField]
        private UILabel moneyLabel = null;

        [SerializeField]
        private UILabel powerLabel = null;

        [SerializeField]
        private UILabel covenantLabel = null;

        /// <summary>
        /// Shows a money change of the type (silver, gold ...).
        /// </summary>
        public void AddGetMoney(long changeVal, sbyte moneyType)
        {
            if (moneyLabel != null)
            {
                moneyLabel.text = moneyType + ": " + changeVal;
            }
        }

        /// <summary>
        /// Shows a covenant (盟约) change and the total it came to.
        /// </summary>
        public void AddGetCovenant(short changeVal, short totalVal)
        {
            if (covenantLabel != null)
            {
                covenantLabel.text = changeVal + " (" + totalVal + ")";
            }
        }

        /// <summary>
        /// Shows a power or energy change of the type.
        /// </summary>
        public void AddPowerOrEnergy(int changeVal, sbyte type)
        {
            if (powerLabel != null)
            {
                powerLabel.text = type + ": " + changeVal;
            }
        }
    }
}
