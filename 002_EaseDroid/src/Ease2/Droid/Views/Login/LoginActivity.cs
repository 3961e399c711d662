/*
 * Builds the form in one of two modes read from the intent, hands the typed values to the auth
 * mediator as value objects, and shows the mediator's error messages. The mediator is resolved
 * with this activity as its view, told on every start that the view is visible, and disposed with
 * the activity. Any other extra value, including a missing extra, gives the sign-in form.
 */
using System;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Droid;
using Ease.Droid.Views;
using NNAuthentication.Auth.ValueObjects;
using SynaptikonFramework.MVC;
using SynaptikonFramework.MVC.Auth;

namespace Ease2.Droid.Views.Login
{
    /// <summary>
    /// Sign-in and registration; the extra "recoveryEmail" (loginMode or registerMode) says which. A refusal
    /// shows its message on the form.
    /// </summary>
    [Activity]
    public class LoginActivity : AppCompatActivity, IMVCView
    {
        private IAuthMediator _mediator;
        private TextView _error;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_login);

            var register = Intent.GetStringExtra("recoveryEmail") == "registerMode";
            var name = FindViewById<EditText>(Resource.Id.textUserName);
            var email = FindViewById<EditText>(Resource.Id.textEmailAddress);
            var password = FindViewById<EditText>(Resource.Id.textPassword);
            var submit = FindViewById<Button>(Resource.Id.LoginSubmitButton);
            var forgotPassword = FindViewById<Button>(Resource.Id.LoginForgotFassButton);
            _error = FindViewById<TextView>(Resource.Id.message);

            // In register mode the name field shows and the forgot-password button hides; sign-in
            // is the reverse.
            FindViewById<TextView>(Resource.Id.login_title_text).SetText(register ? Resource.String.register_title : Resource.String.login_title);
            submit.SetText(register ? Resource.String.register_submit_button : Resource.String.login_submit_button);
            name.Visibility = register ? ViewStates.Visible : ViewStates.Gone;
            forgotPassword.Visibility = register ? ViewStates.Gone : ViewStates.Visible;

            _mediator = App.Container.Resolve<IAuthMediator>(new TypedParameter(typeof(IMVCView), this));
            submit.Click += (sender, e) =>
            {
                // Clears the last error before the new attempt, so an old message does not sit
                // beside a new result.
                _error.Text = "";
                // E-mail and name are trimmed; the password is sent exactly as typed.
                _mediator.SetData(register
                    ? new RegisterVO(email.Text.Trim(), password.Text, name.Text.Trim())
                    : (IViewValueObject)new LoginVO(email.Text.Trim(), password.Text));
            };
            forgotPassword.Click += (sender, e) => _mediator.SetData(new ForgotPasswordVO());
        }

        protected override void OnStart()
        {
            base.OnStart();
            // Runs on every start, including a return to this screen, and passes the intent's
            // extras.
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
            // Any other value object is ignored.
            if (data is AuthErrorVO error)
            {
                _error.Text = error.Message;
            }
        }

        protected override void OnDestroy()
        {
            (_mediator as IDisposable)?.Dispose();
            base.OnDestroy();
        }
    }
}
