using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Ease.Droid.Views.Bridge
{
    /// <summary>
    /// A message of a bridge campaign.
    /// </summary>
    [Activity]
    public class GenericBridgeActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_generic_bridge);
        }
    }
}
