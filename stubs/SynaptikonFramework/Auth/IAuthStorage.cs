// Stands in for the framework's token store interface (SynaptikonFramework.Interfaces.Auth).
using System.Threading.Tasks;
using NNAuthentication;
using SynaptikonFramework.Interfaces.Database;

namespace SynaptikonFramework.Interfaces.Auth
{
    /// <summary>
    /// The server's tokens, kept per user.
    /// </summary>
    public interface IAuthStorage : IDatabaseAccessor<IVersioned>
    {
        /// <summary>
        /// Null when the user has no stored tokens.
        /// </summary>
        Task<AuthTokenTable> GetTokens(int userId);

        Task StoreTokens(int userId, string accessToken, string refreshToken);

        Task DeleteTokens(int userId);
    }
}
