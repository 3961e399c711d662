using Android.App;
using Ease.Model;
using SynaptikonFramework.Xamarin.MVC.Mediator.Article;

namespace Ease.Droid.Views.Article
{
    /// <summary>
    /// Help and questions.
    /// </summary>
    [Activity]
    public class HelpActivity : ArticleViewerActivity<HelpViewMediator<ViewEnumeration, EaseViewActions>>
    {
    }
}
