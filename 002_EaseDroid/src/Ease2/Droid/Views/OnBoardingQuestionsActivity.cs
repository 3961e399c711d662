using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using Ease.Droid;

namespace Ease2.Droid.Views
{
    /// <summary>
    /// The onboarding questionnaire.
    /// </summary>
    [Activity]
    public class OnBoardingQuestionsActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_setup_cycle);
        }
    }
}
