namespace UserInterface.Windows.Common
{
    /// <summary>
    /// A servant in training at the commander's camp (帅印): its guid, its training slot, the
    /// experience the training gives and how the training is finished.
    /// </summary>
    public class ShuaiYinItem
    {
        public long guid = 0;
        public int pos = 0;
        public int exp = 0;
        public FinshType finishType = FinshType.NORMAL;
    }
}
