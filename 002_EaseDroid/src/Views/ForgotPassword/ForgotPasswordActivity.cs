/*
 * Runs password recovery in two steps on one screen: first requesting a code for an e-mail, then
 * sending the code with a new password. The mediator switches steps through
 * PasswordRecoveryStateVO, which sets the flag that the submit button reads and toggles the extra
 * fields, texts and error message. The mediator lives from OnCreate to OnDestroy.
 */
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Mediator.AccountRecovery;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Xamarin.MVC.Mediator.AccountRecovery;

namespace Ease.Droid.Views.ForgotPassword
{
    /// <summary>
    /// Password recovery: first the e-mail the code is mailed to, then the code and the new password.
    /// </summary>
    [Activity]
    public class ForgotPasswordActivity : AppCompatActivity, IMVCView
    {
        private PasswordRecoveryViewMediator _mediator;
        private TextView _description;
        private EditText _email;
        private EditText _code;
        private EditText _password;
        private TextView _error;
        private Button _submit;
        /// <summary>
        /// False asks for the e-mail only; true also sends the code and the new password. Only the
        /// mediator's state changes it.
        /// </summary>
        private bool _setNewPassword;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_passwordrecovery);

            _description = FindViewById<TextView>(Resource.Id.passwordRecoveryDescription);
            _email = FindViewById<EditText>(Resource.Id.textEmailAddress);
            _code = FindViewById<EditText>(Resource.Id.confirmation_code);
            _password = FindViewById<EditText>(Resource.Id.textPassword);
            _error = FindViewById<TextView>(Resource.Id.message);
            _submit = FindViewById<Button>(Resource.Id.RecoverPasswordSubmitButton);

            _mediator = App.Container.Resolve<PasswordRecoveryViewMediator>(new TypedParameter(typeof(IMVCView), this));
            _submit.Click += (sender, e) =>
            {
                // The old error is cleared at once, before the mediator answers.
                _error.Text = "";
                // E-mail and code are trimmed; the password is sent as typed, so spaces count.
                _mediator.SetData(_setNewPassword
                    ? new SetNewPasswordVO(_email.Text.Trim(), _code.Text.Trim(), _password.Text)
                    : (IViewValueObject)new PasswordResetRequestVO(_email.Text.Trim()));
            };
        }

        protected override void OnStart()
        {
            base.OnStart();
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
            if (data is PasswordRecoveryStateVO state)
            {
                _setNewPassword = state.SetNewPassword;
                // A null e-mail keeps whatever the user has typed.
                if (state.Email != null)
                {
                    _email.Text = state.Email;
                }
                // The code and password fields appear only in the second step.
                _code.Visibility = _password.Visibility = _setNewPassword ? ViewStates.Visible : ViewStates.Gone;
                _description.SetText(_setNewPassword ? Resource.String.password_recovery_new_password_content : Resource.String.password_recovery_view_content);
                _submit.SetText(_setNewPassword ? Resource.String.password_recovery_savebutton : Resource.String.password_recovery_view_send_button);
                // None clears the error, UnknownEmail shows the user-not-found text, and any other
                // error shows the generic recovery error.
                _error.Text = state.Error == LoginError.None ? ""
                    : GetString(state.Error == LoginError.UnknownEmail ? Resource.String.user_not_found : Resource.String.recovery_error_content);
            }
        }

        protected override void OnDestroy()
        {
            _mediator.Dispose();
            base.OnDestroy();
        }
    }
}
