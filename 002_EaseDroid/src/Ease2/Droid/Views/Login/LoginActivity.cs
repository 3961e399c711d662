using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using Ease.Droid;

namespace Ease2.Droid.Views.Login
{
    /// <summary>
    /// Sign-in and registration; the extra "recoveryEmail" (loginMode or registerMode) says which.
    /// </summary>
    [Activity]
    public class LoginActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_login);
        }
    }
}
