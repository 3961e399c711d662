using Android.App;
using Ease.Model;
using SynaptikonFramework.Xamarin.MVC.Mediator.Article;

namespace Ease.Droid.Views.Article
{
    /// <summary>
    /// The privacy policy.
    /// </summary>
    [Activity]
    public class PrivacyPolicyActivity : ArticleViewerActivity<PrivacyPolicyViewMediator<ViewEnumeration, EaseViewActions>>
    {
    }
}
