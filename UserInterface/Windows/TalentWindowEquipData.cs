namespace UserInterface.Windows
{
    /// <summary>
    /// The talent slot a replacement goes into: the servant that learned it and the slot.
    /// </summary>
    public class TalentWindowEquipData
    {
        /// <summary>
        /// The servant's guid.
        /// </summary>
        public long mTargetGuid;

        /// <summary>
        /// The slot, as the servant's learned_talents_ keys it.
        /// </summary>
        public sbyte mPos;
    }
}
