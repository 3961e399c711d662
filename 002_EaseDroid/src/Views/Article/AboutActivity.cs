/*
 * Fills the shared article layout with a localized title and the app version, hides the web view,
 * and uses no mediator. The version is inserted into the menu_version_display string under the
 * version key.
 */
using System.Collections.Generic;
using Android.App;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using Ease.Model;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Xamarin.Interfaces.Configuration;

namespace Ease.Droid.Views.Article
{
    /// <summary>
    /// About the app: its version.
    /// </summary>
    [Activity]
    public class AboutActivity : AppCompatActivity
    {
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_article_viewer);

            var language = App.Container.Resolve<ILanguage>();
            var version = FindViewById<TextView>(Resource.Id.version_text);
            FindViewById<TextView>(Resource.Id.toolbar_centertextview).Text = language.GetString(AppLanguageConstants.AboutTitle);
            // AppVersion is turned into text with ToString before it fills the version
            // placeholder.
            version.Text = language.GetString("menu_version_display", new Dictionary<string, string> { { "version", App.Container.Resolve<IXamarinAppConfiguration>().AppVersion.ToString() } });
            version.Visibility = ViewStates.Visible;
            // Nothing loads into the layout's web view here, so it is hidden.
            FindViewById<View>(Resource.Id.webview).Visibility = ViewStates.Gone;
        }
    }
}
