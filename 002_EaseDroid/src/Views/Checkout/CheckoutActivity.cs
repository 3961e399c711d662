using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Ease.Droid.Views.Checkout
{
    /// <summary>
    /// The purchase of premium.
    /// </summary>
    [Activity]
    public class CheckoutActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_checkout);
        }
    }
}
