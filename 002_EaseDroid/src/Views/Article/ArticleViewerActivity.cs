/*
 * Base for the article screens: a subclass names the mediator type, which is resolved from the
 * container with this activity as its view. On each start the mediator is told the view has
 * started. It answers with an ArticleVO, whose title fills the toolbar and whose URL the web view
 * loads.
 */
using System;
using Android.OS;
using Android.Webkit;
using Android.Widget;
using AndroidX.AppCompat.App;
using Autofac;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Xamarin.MVC.Mediator.Article;

namespace Ease.Droid.Views.Article
{
    /// <summary>
    /// An article page: shows the title and the page its mediator gives.
    /// </summary>
    public abstract class ArticleViewerActivity<TMediator> : AppCompatActivity, IMVCView where TMediator : IMediator
    {
        /// <summary>
        /// Disposed on destroy only if the concrete mediator type implements IDisposable.
        /// </summary>
        private TMediator _mediator;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_article_viewer);
            _mediator = App.Container.Resolve<TMediator>(new TypedParameter(typeof(IMVCView), this));
        }

        protected override void OnStart()
        {
            base.OnStart();
            _mediator.SetData(new ViewStartedVO(ViewExtras.From(Intent?.Extras)));
        }

        public void UpdateView(IViewValueObject data)
        {
            if (data is ArticleVO article)
            {
                FindViewById<TextView>(Resource.Id.toolbar_centertextview).Text = article.Title;
                FindViewById<WebView>(Resource.Id.webview).LoadUrl(article.Url);
            }
        }

        protected override void OnDestroy()
        {
            (_mediator as IDisposable)?.Dispose();
            base.OnDestroy();
        }
    }
}
