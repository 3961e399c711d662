using Android.App;
using Android.OS;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Droid.Views.Sessions;
using Ease.Model;

namespace Ease.Droid.Views
{
    /// <summary>
    /// The tab bar; the session overview shows in its fragment container. A reminder opens it with
    /// "showMiniSession", which makes the overview start the mini session.
    /// </summary>
    [Activity]
    public class EaseTabbarActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_easetabbar);

            if (Intent.GetBooleanExtra("showMiniSession", false))
            {
                App.Container.Resolve<EaseAppState>().ShowMiniSession = true;
            }
            GoToNewSessionView((ViewEnumeration)Intent.GetIntExtra("dashboardview", (int)ViewEnumeration.SessionOverview));
        }

        /// <summary>
        /// Shows the session overview anew, which loads the current training.
        /// </summary>
        public void GoToNewSessionView(ViewEnumeration view)
        {
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_container, new SessionOverviewFragment { Arguments = Intent.Extras }).Commit();
        }
    }
}
