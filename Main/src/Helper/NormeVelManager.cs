// Stand-in for the NormeVel account and subscription (licence) service: it is not rebuilt, and every request is refused.
using Main.NormeVel;

namespace Main.Helper
{
    /// <summary>
    /// The program's way to the NormeVel service. The service cannot be had, so every call is
    /// refused: a null response, which callers take as a service they could not reach, or, for
    /// the client settings, a response that carries no settings.
    /// </summary>
    public class NormeVelManager
    {
        private static readonly NormeVelManager _instance = new NormeVelManager();

        private NormeVelManager()
        {
        }

        public static NormeVelManager Instance
        {
            get { return _instance; }
        }

        public LoginResponse LoginToWLAccount(string userId, string password, long customerId)
        {
            return null;
        }

        public GetSubscriptionResponse GetSubscription(long customerId, string computerId)
        {
            return null;
        }

        public ClientSettingsResponseType GetClientSettings()
        {
            return new ClientSettingsResponseType();
        }

        public SaveClientMetricsResponse SaveClientMetrics(SaveClientMetricsRequest request)
        {
            return null;
        }
    }

    /// <summary>
    /// The client settings the service hands out; Settings is null when it hands out none.
    /// </summary>
    public class ClientSettingsResponseType
    {
        public ClientSettingDOType[] Settings { get; set; }
    }
}
