// Stands in for the framework's sign-in interface (SynaptikonFramework.Interfaces.Auth).
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.User;

namespace SynaptikonFramework.Interfaces.Auth
{
    public enum LoginError
    {
        None,
        WrongCredentials,
        UserExists,
        InvalidEmail,
        UnknownEmail,
        InvalidCode,
        NoStoredLogin,
        NoConnection,
        Failed
    }

    public class LoginResult
    {
        public bool Success { get; set; }

        /// <summary>
        /// Signed in from the stored login while the server did not answer.
        /// </summary>
        public bool Offline { get; set; }

        public LoginError Error { get; set; }

        public IUser User { get; set; }
    }

    /// <summary>
    /// Signs users in and out against the server; a successful sign-in stores the user and its
    /// tokens, so the next start finds the stored login.
    /// </summary>
    public interface ILoginManager
    {
        Task<LoginResult> Register(string email, string name, string password);

        Task<LoginResult> Login(string email, string password);

        Task<LoginResult> TokenLogin(string refreshToken);

        /// <summary>
        /// Signs in the stored user again with its refresh token; offline when the server does not
        /// answer.
        /// </summary>
        Task<LoginResult> LoginWithStoredCredentials();

        Task Logout();

        /// <summary>
        /// The server mails a reset code to the address.
        /// </summary>
        Task<LoginResult> RequestPasswordReset(string email);

        /// <summary>
        /// Sets the new password with the mailed code and signs the user in.
        /// </summary>
        Task<LoginResult> SetNewPassword(string email, string code, string password);
    }
}
