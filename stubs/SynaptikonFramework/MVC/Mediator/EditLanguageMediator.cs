// Stand-in for the framework's language switch mediator (SynaptikonFramework.Xamarin.MVC.Mediator.Language).
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using SynaptikonFramework.Database.GenericData;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.Interfaces.System;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.Utils;

namespace SynaptikonFramework.Xamarin.MVC.Mediator.Language
{
    public interface IEditLanguageMediator : IMediator
    {
    }

    /// <summary>
    /// Lists the app's languages (names from "language_&lt;code&gt;") with the current one; switches to a
    /// selected other language, marks the switch as pending for the user's content ("keyLanguageSwitched",
    /// which the next catalogue update sets to "done") and tells the view (LanguageChangedVO).
    /// </summary>
    public class EditLanguageMediator<TView, TAction> : BaseXamarinUIThreadSafeMediator<TView, TAction>, IEditLanguageMediator
    {
        private static readonly string[] LanguageCodes = { "de", "en" };

        private readonly ILanguage _language;
        private readonly ILocaleManager _localeManager;
        private readonly IGenericDataAccessor _genericDataAccessor;
        private readonly IUserManager _userManager;

        public EditLanguageMediator(IMVCView view, IActionViewManager<TView, TAction> viewManager, ILogger logger, IScheduledTasksManager scheduledTasksManager, IBaseAppState appState, IUIThreadDispatcher iUIThreadDispatcher, IUserFeedbackHelper userFeedbackHelper, ILanguage language, ILocaleManager localeManager, IGenericDataAccessor genericDataAccessor, IUserManager userManager)
            : base(view, viewManager, logger, scheduledTasksManager, appState, iUIThreadDispatcher, userFeedbackHelper)
        {
            _language = language;
            _localeManager = localeManager;
            _genericDataAccessor = genericDataAccessor;
            _userManager = userManager;
        }

        protected override Task ViewStarted(Dictionary<string, string> viewExtraData)
        {
            UpdateView(new LanguageListVO(LanguageCodes.ToDictionary(code => code, code => _language.GetString("language_" + code))));
            return Task.CompletedTask;
        }

        protected override async Task ProcessViewData(IViewValueObject data)
        {
            await base.ProcessViewData(data);

            if (data is LanguageSelectedVO selected && selected.LanguageCode != _localeManager.GetLanguage())
            {
                _localeManager.SetLanguage(selected.LanguageCode);
                var switched = await _genericDataAccessor.GetValueForKey("keyLanguageSwitched", await _userManager.GetCurrntUserId());
                switched.Value = "pending";
                await _genericDataAccessor.SetValue(switched);
                UpdateView(new LanguageChangedVO());
            }
        }
    }

    /// <summary>
    /// Language names by two-letter code.
    /// </summary>
    public class LanguageListVO : IViewValueObject
    {
        public Dictionary<string, string> Languages { get; }

        public LanguageListVO(Dictionary<string, string> languages)
        {
            Languages = languages;
        }
    }

    public class LanguageSelectedVO : IViewValueObject
    {
        public string LanguageCode { get; }

        public LanguageSelectedVO(string languageCode)
        {
            LanguageCode = languageCode;
        }
    }

    public class LanguageChangedVO : IViewValueObject
    {
    }
}
