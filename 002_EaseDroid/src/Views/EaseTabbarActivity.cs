using System;
using Android.App;
using Android.OS;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Droid.Views.Courses;
using Ease.Droid.Views.Customisation;
using Ease.Droid.Views.Sessions;
using Ease.Droid.Views.Video;
using Ease.Interface;
using Ease.Model;

namespace Ease.Droid.Views
{
    /// <summary>
    /// The tab bar; the session overview shows in its fragment container. A reminder opens it with
    /// "showMiniSession", which makes the overview start the mini session. The tabs are the
    /// children of the navigation container, in the order of <see cref="Tabs"/>.
    /// </summary>
    [Activity]
    public class EaseTabbarActivity : AppCompatActivity
    {
        /// <summary>
        /// Title string and fragment of each tab; the sessions tab opens through the view manager, which
        /// reports the view change and calls <see cref="GoToNewSessionView"/>.
        /// </summary>
        private static readonly (string Title, Func<AndroidX.Fragment.App.Fragment> Create)[] Tabs =
        {
            ("tabbar_1", null),
            ("menu_courses", () => new CoursesFragment()),
            ("menu_minisession", () => new MiniSessionsFragment()),
            ("menu_videos", () => new VideosFragment()),
            ("menu_section_personalisation", () => new CustomisationFragment()),
            ("menu_selection_account", () => new Account.AccountFragment()),
        };

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_easetabbar);

            var navigation = FindViewById<LinearLayout>(Resource.Id.navigation);
            foreach (var tab in Tabs)
            {
                var button = new Button(this) { Text = GetString(Resources.GetIdentifier(tab.Title, "string", PackageName)) };
                var create = tab.Create;
                button.Click += (sender, e) =>
                {
                    if (create == null)
                    {
                        App.Container.Resolve<IEaseViewManager>().JumpToView(ViewEnumeration.SessionOverview);
                    }
                    else
                    {
                        ShowTab(create());
                    }
                };
                navigation.AddView(button);
            }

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
            ShowTab(new SessionOverviewFragment { Arguments = Intent.Extras });
        }

        private void ShowTab(AndroidX.Fragment.App.Fragment fragment)
        {
            SupportFragmentManager.BeginTransaction().Replace(Resource.Id.fragment_container, fragment).Commit();
        }
    }
}
