/*
 * Defines a shorter after-session survey that differs from the standard one only in content. It
 * uses campaign "2", a five-answer reason list in English and German, and its own trigger name.
 * Trigger evaluation and display are inherited unchanged: the static action is handed to the base
 * constructor that accepts an action.
 */
using System;
using NNBridge.ValueObjects;
using NNBridge;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Language;
using SynaptikonFramework.MVC;
using Ease.Model;
using SynaptikonFramework.Schedulemanager.Interfaces;
using SynaptikonFramework.Interfaces.User;
using System.Collections.Generic;

namespace Ease.Schedulemanager.Tasks
{
  public class AfterSessionShortSurveyMessageTask : AfterSessionSurveyMessageTask
  {
    public delegate AfterSessionShortSurveyMessageTask Factory(params IScheduleTaskTrigger[] triggers);

    /// <summary>
    /// `new` hides the base constant, so the two classes expose different trigger strings, and code
    /// that reads Trigger through the base type still gets the base value.
    /// </summary>
    public new const string Trigger = "showShortSurveyAfterSession";

    /// <summary>
    /// CampaignId must stay numeric because the base constructor runs int.Parse on it. Only "en"
    /// and "de" are keyed here, so on any other app language the base evaluation returns false and
    /// this survey never shows.
    /// </summary>
    static BridgeSurveyMessageAction<ViewEnumeration> Action = new BridgeSurveyMessageAction<ViewEnumeration>
    {
      CampaignId = "2",
      Default = new BridgeSurveyMessageDefaults<ViewEnumeration>
      {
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
            { "title", "You have aborted the session, too bad! Can we ask you why did?" },
            { "answer_1", "The session is taking too long" },
            { "answer_2", "I do not understand the session" },
            { "answer_3", "I do not like the voice" },
            { "answer_4", "The session is too slow" },
            { "answer_5", "Other" }
          }
        },
        { "de", new Dictionary<string, string>
          {
            { "title", "Du hast die Sitzung abgebrochen, schade! Kannst du uns verraten, warum?" },
            { "answer_1", "Die Sitzung ist zu lang" },
            { "answer_2", "Ich verstehe die Sitzung nicht" },
            { "answer_3", "Ich mag die Stimme nicht" },
            { "answer_4", "Die Sitzung ist zu langsam" },
            { "answer_5", "Andere Gründe" }
          }
        }
      },
      ThankYouCard = true
    };
    
    /// <summary>
    /// Passes this class's Action rather than the base default, so Times, Delay, Priority and
    /// campaign id all come from the field above.
    /// </summary>
    public AfterSessionShortSurveyMessageTask(
      ILogger logger, 
      ILanguage language, 
      IViewManager<ViewEnumeration> viewManager, 
      IScheduledTasksManagerStorage managerStorage, 
      IUserManager userManager,
      IScheduleTaskTrigger[] triggers) 
      : base(logger, language, viewManager, managerStorage, userManager, triggers, Action) 
    { }
  }
}
