// Stand-in for the framework's article screen mediators (SynaptikonFramework.Xamarin.MVC.Mediator.Article).
using System.Collections.Generic;
using System.Threading.Tasks;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Feedback;

namespace SynaptikonFramework.Xamarin.MVC.Mediator.Article
{
    /// <summary>
    /// An article screen: on start it sends the localised title and the page's address.
    /// </summary>
    public abstract class BaseArticleViewMediator<TView, TAction> : BaseXamarinUIThreadSafeMediator<TView, TAction>
    {
        private readonly ILanguage _language;

        protected BaseArticleViewMediator(IMVCView view, IActionViewManager<TView, TAction> viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelper, ILanguage language)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelper)
        {
            _language = language;
        }

        protected abstract string TitleKey { get; }

        protected abstract string UrlKey { get; }

        protected override Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            UpdateView(new ArticleVO(_language.GetString(TitleKey), _language.GetString(UrlKey)));
            return Task.CompletedTask;
        }
    }

    public class ArticleVO : IViewValueObject
    {
        public string Title { get; }
        public string Url { get; }

        public ArticleVO(string title, string url)
        {
            Title = title;
            Url = url;
        }
    }

    public class HelpViewMediator<TView, TAction> : BaseArticleViewMediator<TView, TAction>
    {
        public HelpViewMediator(IMVCView view, IActionViewManager<TView, TAction> viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelper, ILanguage language)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelper, language)
        {
        }

        protected override string TitleKey => "help_title";

        protected override string UrlKey => "faq_url";
    }

    public class TOSViewMediator<TView, TAction> : BaseArticleViewMediator<TView, TAction>
    {
        public TOSViewMediator(IMVCView view, IActionViewManager<TView, TAction> viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelper, ILanguage language)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelper, language)
        {
        }

        protected override string TitleKey => "tos_title";

        protected override string UrlKey => "tos_url";
    }

    public class PrivacyPolicyViewMediator<TView, TAction> : BaseArticleViewMediator<TView, TAction>
    {
        public PrivacyPolicyViewMediator(IMVCView view, IActionViewManager<TView, TAction> viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelper, ILanguage language)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelper, language)
        {
        }

        protected override string TitleKey => "privacy_policy_title";

        protected override string UrlKey => "privacy_policy_url";
    }
}
