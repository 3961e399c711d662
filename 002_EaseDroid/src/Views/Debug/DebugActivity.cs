using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Ease.Droid.Views.Debug
{
    /// <summary>
    /// Debug settings.
    /// </summary>
    [Activity]
    public class DebugActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_debug);
        }
    }
}
