namespace GameCommon.Net
{
    /// <summary>
    /// What the game keeps of the account server it signed in through: the platform (channel)
    /// whose accounts it uses, which the login to the game server names.
    /// </summary>
    public class AccountServer
    {
        public static AccountServer Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new AccountServer();
                }
                return instance;
            }
        }
        private static AccountServer instance;

        /// <summary>The platform id the login message carries.</summary>
        public int platform_id_ = 0;
    }
}
