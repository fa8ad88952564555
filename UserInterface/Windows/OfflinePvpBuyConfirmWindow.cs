namespace UserInterface.Windows
{
    /// <summary>
    /// The commands of the arena's challenge-count purchase pop-up (OfflinePvpBuyCountPopUpWindow).
    /// </summary>
    public enum OfflinePvpBuyConfirmWindow
    {
        /// <summary>The price of a challenge came: (ChallegeCount, price).</summary>
        ChallegeCount = 1
    }
}
