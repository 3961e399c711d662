using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Ease.Droid.Views.Article
{
    /// <summary>
    /// The privacy policy.
    /// </summary>
    [Activity]
    public class PrivacyPolicyActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_article_viewer);
        }
    }
}
