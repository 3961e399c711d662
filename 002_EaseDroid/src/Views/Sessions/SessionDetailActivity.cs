using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Ease.Droid.Views.Sessions
{
    /// <summary>
    /// The session player.
    /// </summary>
    [Activity]
    public class SessionDetailActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_session_detail);
        }
    }
}
