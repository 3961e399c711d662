using Android.App;
using Ease.Model;
using SynaptikonFramework.Xamarin.MVC.Mediator.Article;

namespace Ease.Droid.Views.Article
{
    /// <summary>
    /// The terms of use.
    /// </summary>
    [Activity]
    public class TOSActivity : ArticleViewerActivity<TOSViewMediator<ViewEnumeration, EaseViewActions>>
    {
    }
}
