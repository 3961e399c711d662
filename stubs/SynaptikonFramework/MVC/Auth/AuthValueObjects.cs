// Stand-in for the framework's sign-in value objects (NNAuthentication.Auth.ValueObjects).
using SynaptikonFramework.MVC;

namespace NNAuthentication.Auth.ValueObjects
{
    /// <summary>
    /// The register form: a new account with e-mail, name and plain password.
    /// </summary>
    public class RegisterVO : IViewValueObject
    {
        public string Email { get; }
        public string Name { get; }
        public string Password { get; }

        public RegisterVO(string email, string password, string name = "")
        {
            Email = email;
            Password = password;
            Name = name;
        }
    }

    /// <summary>
    /// The login form: e-mail and plain password.
    /// </summary>
    public class LoginVO : IViewValueObject
    {
        public string Email { get; }
        public string Password { get; }

        public LoginVO(string email, string password)
        {
            Email = email;
            Password = password;
        }
    }

    public class SocialLoginData
    {
        /// <summary>
        /// Who issued the token, e.g. "refresh" for the app's own stored refresh token.
        /// </summary>
        public string Provider { get; }
        public string Token { get; }

        public SocialLoginData(string provider, string token)
        {
            Provider = provider;
            Token = token;
        }
    }

    /// <summary>
    /// A login with a token instead of a password.
    /// </summary>
    public class TokenLoginVO : IViewValueObject
    {
        public SocialLoginData SocialLoginData { get; }

        public TokenLoginVO(SocialLoginData socialLoginData)
        {
            SocialLoginData = socialLoginData;
        }
    }

    /// <summary>
    /// Sent by the view when the user taps "forgot password".
    /// </summary>
    public class ForgotPasswordVO : IViewValueObject
    {
    }

    /// <summary>
    /// Sent to the view when sign-in or registration fails; the text is localised.
    /// </summary>
    public class AuthErrorVO : IViewValueObject
    {
        public string Message { get; }

        public AuthErrorVO(string message)
        {
            Message = message;
        }
    }
}
