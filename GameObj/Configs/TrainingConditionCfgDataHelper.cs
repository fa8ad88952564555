namespace GameObj.Configs
{
    /// <summary>
    /// One training condition of the hegemony base camp, kept by HegemonyCfgHelper.
    /// </summary>
    public class TrainingConditionCfgDataHelper
    {
        public TrainingConditionCfgData data;

        public TrainingConditionCfgDataHelper( TrainingConditionCfgData data )
        {
            this.data = data;
        }

        /// <summary>
        /// Nothing is derived from the condition yet.
        /// </summary>
        public void Prepare()
        {
        }
    }
}
