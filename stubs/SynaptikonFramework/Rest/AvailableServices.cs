// Stands in for the framework's service names (SynaptikonFramework.Configuration.Api).
namespace SynaptikonFramework.Configuration.Api
{
    /// <summary>
    /// Services of the backend; each name is a key of "Services" in ApiConfiguration.json.
    /// </summary>
    public enum AvailableServices
    {
        Register,
        Login,
        TokenLogin,
        PasswordResetRequest,
        PasswordResetSet,
        UserStatistics,
        SessionProgressV1Service,
        GetTrainingConfig,
        FileDownloadSign,
        BridgeCampaigns,
        BridgeAnswer,
        Log
    }

    /// <summary>
    /// USER sends the signed-in user's access token, NONE sends none.
    /// </summary>
    public enum ServiceTokenType
    {
        NONE,
        USER
    }
}
