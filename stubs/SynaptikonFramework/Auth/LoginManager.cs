// Stands in for the framework's sign-in (NNAuthentication): the server stand-in's auth endpoints, passwords RSA-encrypted with the bundled public key.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using SynaptikonFramework.Configuration.Api;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;
using SynaptikonFramework.Xamarin.User;

namespace NNAuthentication
{
    public class LoginManager : ILoginManager
    {
        private readonly IRestAPIManagerAuthentication _restAPIManager;
        private readonly IAuthStorage _authStorage;
        private readonly IUserStorageAccessor _userStorage;
        private readonly ILogger _logger;
        private readonly string _publicKey;

        /// <summary>
        /// keyResource names the PEM public key among the assembly's resources.
        /// </summary>
        public LoginManager(IRestAPIManagerAuthentication restAPIManager, IAuthStorage authStorage, IUserStorageAccessor userStorage,
            ILogger logger, Assembly assembly, string keyResource)
        {
            _restAPIManager = restAPIManager;
            _authStorage = authStorage;
            _userStorage = userStorage;
            _logger = logger;
            using (var reader = new StreamReader(assembly.GetManifestResourceStream(keyResource)))
            {
                _publicKey = reader.ReadToEnd();
            }
        }

        public Task<LoginResult> Register(string email, string name, string password)
        {
            return SignIn(AvailableServices.Register, new { email, name, password = Encrypt(password) });
        }

        public Task<LoginResult> Login(string email, string password)
        {
            return SignIn(AvailableServices.Login, new { email, password = Encrypt(password) });
        }

        public Task<LoginResult> TokenLogin(string refreshToken)
        {
            return SignIn(AvailableServices.TokenLogin, new { refreshToken });
        }

        public async Task<LoginResult> LoginWithStoredCredentials()
        {
            var user = await _userStorage.GetCurrentUser();
            var tokens = user == null ? null : await _authStorage.GetTokens(user.Id);
            if (tokens == null)
            {
                return new LoginResult { Error = LoginError.NoStoredLogin };
            }
            var result = await TokenLogin(tokens.RefreshToken);
            if (result.Error == LoginError.NoConnection)
            {
                return new LoginResult { Success = true, Offline = true, User = user };
            }
            if (!result.Success)
            {
                await Logout();
            }
            return result;
        }

        public async Task Logout()
        {
            var user = await _userStorage.GetCurrentUser();
            if (user != null)
            {
                await _authStorage.DeleteTokens(user.Id);
            }
            await _userStorage.ClearCurrentUser();
        }

        public async Task<LoginResult> RequestPasswordReset(string email)
        {
            var response = await _restAPIManager.Post(AvailableServices.PasswordResetRequest, null, new { email });
            return new LoginResult { Success = response.IsSuccessStatusCode, Error = ErrorOf(AvailableServices.PasswordResetRequest, response) };
        }

        public Task<LoginResult> SetNewPassword(string email, string code, string password)
        {
            return SignIn(AvailableServices.PasswordResetSet, new { email, code, password = Encrypt(password) });
        }

        private async Task<LoginResult> SignIn(AvailableServices service, object body)
        {
            var response = await _restAPIManager.Post(service, null, body);
            if (!response.IsSuccessStatusCode)
            {
                _logger.LogMessage(LogLevel.Info, service + " refused: " + (int)response.StatusCode);
                return new LoginResult { Error = ErrorOf(service, response) };
            }
            var answer = JsonConvert.DeserializeObject<AuthAnswer>(await response.Content.ReadAsStringAsync());
            await _userStorage.SetCurrentUser(answer.User);
            await _authStorage.StoreTokens(answer.User.Id, answer.AccessToken, answer.RefreshToken);
            _logger.LogMessage(LogLevel.Info, service + " OK, user " + answer.User.Id);
            return new LoginResult { Success = true, User = answer.User };
        }

        private static LoginError ErrorOf(AvailableServices service, HttpResponseMessage response)
        {
            switch (response.StatusCode)
            {
                case HttpStatusCode.OK:
                case HttpStatusCode.Created:
                    return LoginError.None;
                case HttpStatusCode.Unauthorized:
                    return LoginError.WrongCredentials;
                case HttpStatusCode.Conflict:
                    return LoginError.UserExists;
                case HttpStatusCode.BadRequest:
                    return service == AvailableServices.PasswordResetSet ? LoginError.InvalidCode : LoginError.InvalidEmail;
                case HttpStatusCode.NotFound:
                    return LoginError.UnknownEmail;
                case HttpStatusCode.ServiceUnavailable:
                    return LoginError.NoConnection;
                default:
                    return LoginError.Failed;
            }
        }

        /// <summary>
        /// RSA-OAEP with SHA-256 over the UTF-8 password, base64.
        /// </summary>
        private string Encrypt(string password)
        {
            using (var rsa = RSA.Create())
            {
                rsa.ImportFromPem(_publicKey);
                return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(password ?? ""), RSAEncryptionPadding.OaepSHA256));
            }
        }

        private class AuthAnswer
        {
            public UserData User { get; set; }
            public string AccessToken { get; set; }
            public string RefreshToken { get; set; }
        }

        private class UserData : IUser
        {
            public int Id { get; set; }
            public string Name { get; set; }
            public string Email { get; set; }
            public long Created { get; set; }
            public List<string> Statuses { get; set; }
            public bool Debug { get; set; }
        }
    }
}
