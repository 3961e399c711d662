using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Ease.Droid.Views.ForgotPassword
{
    /// <summary>
    /// Password recovery.
    /// </summary>
    [Activity]
    public class ForgotPasswordActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_passwordrecovery);
        }
    }
}
