/*
 * Opens dialogs over a given activity for the rating, welcome and bridge-survey requests. Show
 * handles rating and welcome value objects and passes each answer to the screen's mediator.
 * ShowSurvey chains one or two question dialogs and then sends the answers through the bridge
 * manager from the container. Every dialog is created and shown by open and dismissed by its own
 * buttons.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Android.App;
using Android.Views;
using Android.Widget;
using Autofac;
using Ease.Mediator.Session.ValueObjects;
using Ease.Model;
using NNBridge;
using SynaptikonFramework.MVC;
using SynaptikonFramework.Xamarin.Feedback;
using SynaptikonFramework.Xamarin.ScheduleManager.Tasks;

namespace Ease.Droid.Views
{
    /// <summary>
    /// The popups the scheduled tasks ask for, laid over the screen in front: the rating (then the feedback
    /// text), the welcome message and the bridge survey (its answer goes to the server, then the thank-you card).
    /// </summary>
    public static class Popups
    {
        /// <summary>
        /// At most seven answers get a button; any further answers are not shown.
        /// </summary>
        private static readonly int[] SurveyButtons =
        {
            Resource.Id.survey_feedback_button1, Resource.Id.survey_feedback_button2, Resource.Id.survey_feedback_button3,
            Resource.Id.survey_feedback_button4, Resource.Id.survey_feedback_button5, Resource.Id.survey_feedback_button6,
            Resource.Id.survey_feedback_button7
        };

        /// <summary>
        /// One shared generator shuffles answers when random order is asked for.
        /// </summary>
        private static readonly Random Random = new Random();

        /// <summary>
        /// Shows the popup the value object asks for (rating or welcome); false when it asks for none. The
        /// answer goes to the screen's mediator.
        /// </summary>
        public static bool Show(Activity activity, IViewValueObject data, IMediator mediator)
        {
            // Returning true tells the caller the value object is handled here.
            if (data is ShowRatingPopupVO)
            {
                var popup = open(activity, Resource.Layout.content_popup_app_rating);
                // Each of the three buttons carries its own rating into the feedback step.
                rate(activity, popup, Resource.Id.app_rating_social_positive_button, RatingInputVO.Rating.Like, mediator);
                rate(activity, popup, Resource.Id.app_rating_social_neutral_button, RatingInputVO.Rating.Neutral, mediator);
                rate(activity, popup, Resource.Id.app_rating_social_negative_button, RatingInputVO.Rating.Dislike, mediator);
                return true;
            }
            if (data is ShowWelcomePopupVO)
            {
                var popup = open(activity, Resource.Layout.content_welcome_popup);
                popup.FindViewById<Button>(Resource.Id.popupMessageButton).Click += (sender, e) =>
                {
                    // The popup closes before the mediator hears that the welcome was closed.
                    popup.Dismiss();
                    mediator.SetData(new CloseWelcomePopupVO());
                };
                return true;
            }
            return false;
        }

        /// <summary>
        /// The choice asks for the feedback text; both go to the mediator together (cancel: no text).
        /// </summary>
        private static void rate(Activity activity, Dialog popup, int button, RatingInputVO.Rating rating, IMediator mediator)
        {
            // The rating popup closes, and the feedback dialog opens only when a choice is tapped.
            popup.FindViewById<Button>(button).Click += (sender, e) =>
            {
                popup.Dismiss();
                var feedback = open(activity, Resource.Layout.custom_dialog);
                feedback.FindViewById<Button>(Resource.Id.yes_button).Click += (s, a) =>
                {
                    feedback.Dismiss();
                    // Yes sends the typed text; No at 718 sends the same rating with empty text.
                    mediator.SetData(new RatingInputVO(rating, feedback.FindViewById<EditText>(Resource.Id.userInputDialog).Text));
                };
                feedback.FindViewById<Button>(Resource.Id.no_button).Click += (s, a) =>
                {
                    feedback.Dismiss();
                    mediator.SetData(new RatingInputVO(rating, ""));
                };
            };
        }

        /// <summary>
        /// Asks the survey's question, then the follow-up question of the chosen answer if it has one, and
        /// sends both answers.
        /// </summary>
        public static void ShowSurvey(Activity activity, string campaignId, Dictionary<string, string> primary, Dictionary<string, Dictionary<string, string>> secondaries, bool randomPrimary, bool randomSecondary, bool thankYouCard)
        {
            // The answer key chosen for the first question decides whether a follow-up is asked.
            ask(activity, primary, randomPrimary, answer =>
            {
                Dictionary<string, string> secondary;
                // With no secondaries, or none for this answer, only the first answer is sent,
                // with a null second one.
                if (secondaries != null && secondaries.TryGetValue(answer, out secondary))
                {
                    ask(activity, secondary, randomSecondary, second => send(activity, campaignId, answer, second, thankYouCard));
                }
                else
                {
                    send(activity, campaignId, answer, null, thankYouCard);
                }
            });
        }

        private static void ask(Activity activity, Dictionary<string, string> texts, bool random, Action<string> answered)
        {
            var popup = open(activity, Resource.Layout.content_popup_bridge_survey);
            // The texts must hold a "title" key, or the indexer throws.
            popup.FindViewById<TextView>(Resource.Id.survey_title).Text = texts["title"];
            // Keys start with "answer_", which is 7 characters, so "answer_3" sorts as 3. With
            // random set, each key gets a random sort value instead.
            var answers = texts.Keys.Where(key => key.StartsWith("answer_")).OrderBy(key => random ? Random.Next() : int.Parse(key.Substring(7))).ToList();
            // The loop stops at the shorter of the answer list and the button array.
            for (int i = 0; i < answers.Count && i < SurveyButtons.Length; i++)
            {
                var answer = answers[i];
                var button = popup.FindViewById<Button>(SurveyButtons[i]);
                button.Text = texts[answer];
                button.Visibility = ViewStates.Visible;
                button.Click += (sender, e) =>
                {
                    // The answer goes on only after its popup is closed; the close button at 760
                    // dismisses without any answer, so nothing is sent.
                    popup.Dismiss();
                    answered(answer);
                };
            }
            popup.FindViewById<Button>(Resource.Id.closeButton).Click += (sender, e) => popup.Dismiss();
        }

        private static async void send(Activity activity, string campaignId, string answer, string secondary, bool thankYouCard)
        {
            // The thank-you card appears before the answer is sent and does not wait for it.
            if (thankYouCard)
            {
                var card = open(activity, Resource.Layout.content_popup_message);
                card.FindViewById<Button>(Resource.Id.popupMessageButton).Click += (sender, e) => card.Dismiss();
            }
            await App.Container.Resolve<BridgeManager<ViewEnumeration>>().SendSurveyAnswer(campaignId, answer, secondary);
        }

        private static Dialog open(Activity activity, int layout)
        {
            // The dialog is shown at once; callers attach their handlers to the returned instance.
            var popup = new Dialog(activity);
            popup.SetContentView(layout);
            popup.Show();
            return popup;
        }
    }
}
