/*
 * Shows an in-app survey asking why a session was aborted, as a task run by the schedule manager.
 * The constructor turns a survey action into the base task's schedule settings: repeat count,
 * delay, priority and campaign id. AsyncEvaluateTrigger adds content and once-per-day checks on
 * top of the base decision. Run then picks the current language's texts and hands them to the view
 * manager. Both steps read the stored action back through _localAction and key texts by the same
 * language code, so a language accepted during evaluation is present when Run indexes it.
 */
using System;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Enums;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.MVC;
using Ease.Model;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Interfaces.User;
using NNBridge.ValueObjects;
using System.Linq;
using NNBridge;
using SynaptikonFramework.Util;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace Ease.Schedulemanager.Tasks
{
  public class AfterSessionSurveyMessageTask : GenericScheduledTask
  {
    
    public delegate AfterSessionSurveyMessageTask Factory(params IScheduleTaskTrigger[] triggers);

    public const string Trigger = "showSurveyAfterSession";

    protected ILanguage _language;
    private readonly IViewManager<ViewEnumeration> _viewManager;

    /// <summary>
    /// Default survey content. The "title" and "answer_n" keys go unchanged to the view, and Times
    /// of Int32.MaxValue and Delay 0 go straight into the base schedule settings.
    /// </summary>
    static BridgeSurveyMessageAction<ViewEnumeration> Action = new BridgeSurveyMessageAction<ViewEnumeration>
    {
      CampaignId = "1",
      Default = new BridgeSurveyMessageDefaults<ViewEnumeration>{
        TimeToUserCreation = 0,
        Times = Int32.MaxValue,
        Delay = 0,
        Priority = 1,
        Online = true,
        Role = new BridgeSurveyRoleType[] { BridgeSurveyRoleType.Free, BridgeSurveyRoleType.Premium }
      },
      Languages = new Dictionary<string, Dictionary<string, string>>
      {
        { "en", new Dictionary<string, string>
          {
            { "title", "We see you aborted the session very fast, can you tell us why?" },
            { "answer_1", "I  do not want to do a session now" },
            { "answer_2", "I clicked on start by mistake" },
            { "answer_3", "I do not understand the session" },
            { "answer_4", "I do not like the voice" },
            { "answer_5", "The session is too slow" },
            { "answer_6", "Other" }
          }
        },
        { "de", new Dictionary<string, string>
          {
            { "title", "Wir haben gesehen, dass du die Sitzung sehr schnell abgebrochen hast. Kannst du uns verraten, warum?" },
            { "answer_1", "Ich möchte jetzt doch nicht meditieren" },
            { "answer_2", "Ich habe versehentlich auf Start geklickt" },
            { "answer_3", "Ich verstehe die Sitzung nicht" },
            { "answer_4", "Ich mag die Stimme nicht" },
            { "answer_5", "Die Sitzung ist zu langsam" },
            { "answer_6", "Andere Gründe" }
          }
        }
      },
      ThankYouCard = true
    };

    public AfterSessionSurveyMessageTask(
      ILogger logger, 
      ILanguage language, 
      IViewManager<ViewEnumeration> viewManager, 
      IScheduledTasksManagerStorage managerStorage, 
      IUserManager userManager,
      IScheduleTaskTrigger[] triggers) 
      : this(logger, language, viewManager, managerStorage, userManager, triggers, Action) 
    { }

    /// <summary>
    /// Delay is multiplied by 60 before it reaches the base, so Delay 0 gives 0. CampaignId goes
    /// through int.Parse: "1" becomes 1, and a non-numeric id throws a FormatException while the
    /// task is being constructed.
    /// </summary>
    public AfterSessionSurveyMessageTask(
      ILogger logger, 
      ILanguage language, 
      IViewManager<ViewEnumeration> viewManager, 
      IScheduledTasksManagerStorage managerStorage, 
      IUserManager userManager, 
      IScheduleTaskTrigger[] triggers, 
      BridgeSurveyMessageAction<ViewEnumeration> action) 
      : base(logger, 
        managerStorage, 
        userManager, 
        ScheduledTaskMode.Session, 
        action.Default.Times, 
        action.Default.Delay * 60, 
        triggers, 
        action,
        priority: action.Default.Priority,
        contentType: 0,
        campaignId: int.Parse(action.CampaignId)
        )
        {
          _language = language;
          _viewManager = viewManager;
        }

    /// <summary>
    /// The `as` cast yields null when the stored data is not a survey action, and
    /// AsyncEvaluateTrigger treats that as "do not trigger".
    /// </summary>
    private BridgeSurveyMessageAction<ViewEnumeration> _localAction
    {
      get
      {
        return _data as BridgeSurveyMessageAction<ViewEnumeration>;
      }
    }

    public override async Task<bool> AsyncEvaluateTrigger(IScheduleTaskTrigger value)
    {
      var shouldTrigger = await base.AsyncEvaluateTrigger(value);

      if(shouldTrigger)
      {
        //check if content is there
        if(_localAction == null)
          return false;

        if(_localAction.Default == null)
          return false;

        if(_localAction.Languages == null || !_localAction.Languages.ContainsKey(_language.GetString("language_code")))
          return false;

        // A zero timestamp means the task has never run, so it triggers at once.
        if (_lastRunTimestamp == 0)
          return true;

        var lastRunDateTime = TimestampUtil.UnixTimestampToDate(_lastRunTimestamp);
        // Otherwise it triggers only on a new calendar day, which limits the survey to once per
        // day. A last run yesterday at 23:50 and a check today at 00:10 pass, while two checks on
        // the same date fail.
        if (lastRunDateTime.Date != DateTime.Now.Date)
          return true;
      }

      return false;
    }

    public override void Run()
    {
      base.Run();

      _logger.LogMessage(LogLevel.Debug, _data.ToString());

      var campaignId = _localAction.CampaignId;
      // The trigger check has made sure the current language code is a key.
      var primaryTexts = _localAction.Languages[_language.GetString("language_code")];
      // Stays null when the action has no secondary texts, and is passed to the view that way.
      var secondaries = GetSecondaries(_language.GetString("language_code"), _localAction);
      var randomPrimary = _localAction.RandomPrimary;
      var randomSecondary = _localAction.RandomSecondary;
      var thankYouCard = _localAction.ThankYouCard;

      _viewManager.ShowBridgeSurvey(campaignId, primaryTexts, secondaries, randomPrimary, randomSecondary, thankYouCard);
      
      _logger.LogMessage(LogLevel.Verbose, $">>>>>>>>>>>> BridgeSurvey task was run...");
    }

    /// <summary>
    /// Return the localized secondaries
    /// </summary>
    private Dictionary<string, Dictionary<string, string>> GetSecondaries(string lang, BridgeSurveyMessageAction<ViewEnumeration> action)
    {
      // Returns null rather than an empty dictionary when no secondary set exists.
      if (action == null || action.Secondary == null)
        return null;
      
      var secondaries = new Dictionary<string, Dictionary<string, string>>();

      //select localization
      foreach(var el in action.Secondary)
      {
        // Entries without a translation for lang are skipped silently, so follow-up questions can
        // appear in one language and be missing in another.
        if(el.Languages != null && el.Languages.Any() && el.Languages.ContainsKey(lang))
        {
          var secondary = el.Languages[lang];
          // Keys are PrimarySelection values. Two entries with the same selection and a text for
          // this language make Add throw an ArgumentException.
          secondaries.Add(el.PrimarySelection, secondary);
        }
      }
      return secondaries;
    }
  }
}
