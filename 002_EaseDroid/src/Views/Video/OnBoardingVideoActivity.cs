using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Ease.Droid.Views.Video
{
    /// <summary>
    /// Plays the video of the extra "videoFile".
    /// </summary>
    [Activity]
    public class OnBoardingVideoActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_onboarding_video);
        }
    }
}
