using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;

namespace Ease.Droid.Views.Courses
{
    /// <summary>
    /// A training and its sessions.
    /// </summary>
    [Activity]
    public class TrainingDetailActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_training_detail);
        }
    }
}
