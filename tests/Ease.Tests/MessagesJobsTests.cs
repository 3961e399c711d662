/*
 * Covers the app's prompts, messages, reminders and push on the Android host against the shared
 * test server. Most tests run in WithReturningUser. It starts the app three times in one data
 * folder: once to register, once signed in with the stored login, where the test body runs over
 * the bridge message, and optionally once more to check what persisted. Open and SetTrigger push
 * the app to a screen or scheduled task and then wait for the looper to go idle. Shows polls the
 * screen dump for text, and Get reads JSON lists from the server to confirm that posts arrived.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Android.Host;
using Autofac;
using Ease.Droid;
using Ease.Droid.Implementations;
using Ease.Droid.Views;
using Ease.Droid.Views.Article;
using Ease.Droid.Views.Bridge;
using Ease.Droid.Views.Checkout;
using Ease.Droid.Views.Sessions;
using Ease.Interface;
using Ease.Mediator.Customisation.ValueObjects;
using Ease.Mediator.Session;
using Ease.Model;
using Ease.Training;
using Ease.Schedulemanager.Tasks;
using Ease2.Droid.Views.Welcome;
using Newtonsoft.Json.Linq;
using NNInAppPurchase;
using SynaptikonFramework.Droid.Utils;
using SynaptikonFramework.Interfaces.Auth;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Schedulemanager;
using SynaptikonFramework.Schedulemanager.Interfaces;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// Checkout, rating and feedback, surveys, bridge messages, the welcome message, the promoted offer, the
    /// debug screen, reminders and push, on the phone (Android host with App) against the server.
    /// </summary>
    [Collection("server")]
    public class MessagesJobsTests
    {
        /// <summary>
        /// Supplied by xUnit through the "server" collection. Its Url is the base for every Get.
        /// </summary>
        private readonly ServerFixture _server;

        public MessagesJobsTests(ServerFixture server)
        {
            _server = server;
        }

        /// <summary>
        /// A returning free user: registered on a first start, then the app started again with the stored
        /// login as a phone does. The post-login sets up the user's tasks and fetches the bridge campaigns,
        /// whose message opens over the session overview (whose first-load checkout is left out here).
        /// </summary>
        private static void WithReturningUser(Action<string> run, Action afterNewStart = null)
        {
            var dataDir = DeviceApp.NewDataDir();
            // A GUID keeps each address unique on the shared server, and the feedback checks
            // filter by it.
            var email = "jobs-" + Guid.NewGuid().ToString("N") + "@example.com";
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                Assert.True(Task.Run(() => App.Container.Resolve<ILoginManager>().Register(email, "Tess", "secret1")).Result.Success);
            });
            // This flag is static and is not reset here, so it stays false for later starts in
            // this process.
            SessionOverviewMediator.FirstLoad = false;
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                // The bridge message comes from the post-login fetch, so it is awaited rather than
                // expected at once.
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.CurrentActivity is GenericBridgeActivity));
                run(email);
            });
            if (afterNewStart != null)
            {
                // A third start in the same folder, used to check state that has to survive a
                // restart.
                DeviceApp.WithApp(dataDir, () =>
                {
                    AndroidHost.Launch();
                    afterNewStart();
                });
            }
            DeviceApp.Delete(dataDir);
        }

        private static void Open(ViewEnumeration view)
        {
            // The jump runs on the looper, and WaitIdle lets the new screen come to the front
            // before the caller inspects it.
            AndroidHost.Invoke(() => App.Container.Resolve<IEaseViewManager>().JumpToView(view));
            AndroidHost.WaitIdle();
        }

        private static void SetTrigger(IScheduleTaskTrigger trigger)
        {
            // The trigger is set off the looper and awaited. WaitIdle then lets any UI the task
            // opens finish before the next assert.
            Task.Run(() => App.Container.Resolve<IScheduledTasksManager>().SetTrigger(trigger)).Wait();
            AndroidHost.WaitIdle();
        }

        /// <summary>
        /// A timeout of -1 means the host's idle timeout, as in WaitFor.
        /// </summary>
        private static bool Shows(string text, int timeoutMs = -1) => DeviceApp.WaitFor(() => AndroidHost.DescribeScreen().Contains(text), timeoutMs);

        private JArray Get(string path)
        {
            // A blocking GET. The whole body must parse as a JSON array.
            using (var client = new HttpClient())
            {
                return JArray.Parse(client.GetStringAsync(_server.Url + path).Result);
            }
        }

        [Fact]
        public void Checkout_PurchaseEndsUnpaidAndAsksForARating_LinksOpenTermsAndPrivacy()
        {
            WithReturningUser(email =>
            {
                Open(ViewEnumeration.Checkout);
                Assert.Contains("[0] Button \"3M Abo\"", AndroidHost.DescribeScreen());

                // The test billing leaves the second product unpaid. The checkout shows the
                // NotPaid message, the rating prompt follows, and the user does not become
                // Premium.
                AndroidHost.Tap("checkout_purchaseHolder", 1);
                Assert.Contains("message TextView \"The purchase was not completed. (NotPaid)\"", AndroidHost.DescribeScreen());
                Assert.True(Shows("app_rating_social_title TextView \"Do you like Ease?\""));
                Assert.False(Task.Run(() => App.Container.Resolve<IInventoryManager>().IsUserHavingStatus(InventoryEnums.UserStatus.Premium)).Result);
                // Back closes the popup first, as a dialog takes the back key.
                AndroidHost.Back();
                Assert.DoesNotContain("app_rating_social_title", AndroidHost.DescribeScreen());
                Assert.IsType<CheckoutActivity>(AndroidHost.CurrentActivity);

                // Terms and privacy each open their own activity. Back from terms returns to the
                // checkout for the second link.
                AndroidHost.Tap("main_menu_tos");
                Assert.IsType<TOSActivity>(AndroidHost.CurrentActivity);
                AndroidHost.Back();
                AndroidHost.Tap("main_menu_policy");
                Assert.IsType<PrivacyPolicyActivity>(AndroidHost.CurrentActivity);
            });
        }

        [Fact]
        public void RatingWithText_ReachesTheServer_NoPromptOnceRated()
        {
            WithReturningUser(email =>
            {
                Open(ViewEnumeration.Checkout);
                // The first product also ends in the rating prompt. Its negative button opens the
                // feedback input, whose text is sent with yes.
                AndroidHost.Tap("checkout_purchaseHolder", 0);
                Assert.True(Shows("app_rating_social_negative_button"));
                AndroidHost.Tap("app_rating_social_negative_button");
                AndroidHost.TypeText("userInputDialog", "Too many popups");
                AndroidHost.Tap("yes_button");

                // The server gets the post asynchronously, so the list is polled. It is filtered
                // by this test's email, because other tests post to the same server. Single then
                // requires exactly one entry.
                Assert.True(DeviceApp.WaitFor(() => Get("feedback").Any(p => (string)p["email"] == email)));
                var post = Get("feedback").Single(p => (string)p["email"] == email);
                Assert.Equal("Dislike", (string)post["rating"]);
                Assert.Equal("Too many popups", (string)post["feedback"]);

                // Once the user has rated, firing the rating trigger shows nothing.
                SetTrigger(new GenericScheduleTaskTrigger("showRating"));
                Assert.DoesNotContain("app_rating_social_title", AndroidHost.DescribeScreen());
            });
        }

        [Fact]
        public void AfterSessionSurvey_ShownOnceADayAlsoAfterANewStart_AnswerReachesTheServer()
        {
            WithReturningUser(email =>
            {
                // Closes the bridge message first. The answer count is taken now so that only
                // answers posted after it are checked.
                AndroidHost.Tap("closeButton");
                var answers = Get("bridge/answers").Count;
                var trigger = new GenericScheduleTaskTrigger(AfterSessionSurveyMessageTask.Trigger);
                SetTrigger(trigger);
                Assert.True(Shows("survey_title TextView \"We see you aborted the session very fast, can you tell us why?\""));
                Assert.Contains("survey_feedback_button3 Button \"I do not understand the session\"", AndroidHost.DescribeScreen());

                // The third button posts "answer_3" for campaign "1" and shows a thank-you popup.
                AndroidHost.Tap("survey_feedback_button3");
                Assert.Contains("popupMessageTitle TextView \"Thank you for your answer!\"", AndroidHost.DescribeScreen());
                Assert.True(DeviceApp.WaitFor(() => Get("bridge/answers").Count > answers));
                Assert.Contains(Get("bridge/answers").Skip(answers), a => (string)a["campaignId"] == "1" && (string)a["answer"] == "answer_3");
                AndroidHost.Tap("popupMessageButton");

                // A second firing on the same day shows no survey. The check after a new start
                // confirms that this limit outlasts a restart.
                SetTrigger(trigger);
                Assert.DoesNotContain("survey_title", AndroidHost.DescribeScreen());
            }, afterNewStart: () =>
            {
                SetTrigger(new GenericScheduleTaskTrigger(AfterSessionSurveyMessageTask.Trigger));
                Assert.DoesNotContain("survey_title", AndroidHost.DescribeScreen());
            });
        }

        [Fact]
        public void BridgeMessage_FetchedAfterLogin_ShownOnItsScreen()
        {
            WithReturningUser(email =>
            {
                // The post-login fetch delivered this campaign. Its button leads on to the tab
                // bar.
                var screen = AndroidHost.DescribeScreen();
                Assert.Contains("popupMessageTitle TextView \"New: Sleep better\"", screen);
                Assert.Contains("popupMessageContent TextView \"The course for calm nights is here.\"", screen);
                Assert.Contains("closeButton Button \"Close\"", screen);

                AndroidHost.Tap("popupMessageButton");
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.CurrentActivity is EaseTabbarActivity));
                // The campaigns' survey waits until the account is two days old.
                Assert.DoesNotContain("survey_title", AndroidHost.DescribeScreen());
            });
        }

        /// <summary>
        /// The store's promotion (the test's call, as the store's callback) selects a product; opening the sessions tab then
        /// leads the free user to the checkout.
        /// </summary>
        [Fact]
        public void PromotedProduct_LeadsAFreeUserFromTheOverviewToCheckout()
        {
            WithReturningUser(email =>
            {
                // The concrete ProductManager is needed to call SelectPromotedProduct and to read
                // PromotedProductSelected.
                var products = (ProductManager)App.Container.Resolve<IProductManager>();
                IProduct[] offered = null;
                products.GetProductsInfo(p => offered = p, e => Assert.Fail(e.ToString()), "");
                AndroidHost.Invoke(() => products.SelectPromotedProduct(offered[1]));
                // Back closes the bridge message. Opening the sessions tab then sends the free
                // user to the checkout with the second product, "12M Abo", and the selection is
                // cleared afterwards.
                AndroidHost.Back();
                AndroidHost.Tap("navigation", 0);

                Assert.True(DeviceApp.WaitFor(() => AndroidHost.CurrentActivity is CheckoutActivity));
                Assert.True(Shows("[1] Button \"12M Abo\""));
                Assert.Null(products.PromotedProductSelected);

                // Work that opens the overview while no screen is in front starts the tab bar.
                while (AndroidHost.CurrentActivity != null)
                {
                    // Backs out until the host has no activity at all.
                    AndroidHost.Back();
                }
                AndroidHost.Invoke(() => App.Container.Resolve<IEaseViewManager>().JumpToView(ViewEnumeration.SessionOverview));
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.CurrentActivity is EaseTabbarActivity));
            });
        }

        [Fact]
        public void DebugScreen_ShowsVariantAndPushToken_TheVariantSetIsInForce()
        {
            WithReturningUser(email =>
            {
                // The push service is fetched from the host by its implementation type. The token
                // it receives is shown on the debug screen.
                var push = (NotificationService)AndroidHost.GetService(typeof(NotificationServiceImpl));
                AndroidHost.Invoke(() => push.OnNewToken("token-1"));
                Open(ViewEnumeration.Debug);
                Assert.True(Shows("textTraingConfingVariant EditText \"default\""));
                Assert.Contains("pushTokenLabel TextView \"token-1\"", AndroidHost.DescribeScreen());

                // Submitting "B" sets that variant, and submitting an empty text brings back
                // "default".
                AndroidHost.TypeText("textTraingConfingVariant", "B");
                AndroidHost.Tap("DebugSubmitButton");
                Assert.True(Shows("textTraingConfingVariant EditText \"B\""));
                AndroidHost.TypeText("textTraingConfingVariant", "");
                AndroidHost.Tap("DebugSubmitButton");
                Assert.True(Shows("textTraingConfingVariant EditText \"default\""));
            });
        }

        [Fact]
        public void Reminder_InTheBackgroundPostsItsNotification_EachTapPlaysTheMiniSession()
        {
            WithReturningUser(email =>
            {
                var alarms = App.Container.Resolve<BaseAlarmManager>();
                // Setting the reminder must lead to exactly seven alarms on the host.
                AndroidHost.Invoke(() => alarms.SetAlarm(9, 30, NotificationType.MiniSessionDailyReminder));
                Assert.True(DeviceApp.WaitFor(() => AndroidHost.Alarms.Count == 7));

                // While the app is in front, a fired reminder posts no notification.
                AndroidHost.FireAlarm(0);
                Assert.Empty(AndroidHost.Notifications);

                // texts is a lazy query, so each Contains check reads the eight title and content
                // pairs from the resources again.
                var texts = Enumerable.Range(1, 8).Select(n => (Title: Text("mini_session_daily_reminder_title_" + n), Content: Text("mini_session_daily_reminder_content_" + n)));
                for (int tap = 0; tap < 2; tap++)
                {
                    AndroidHost.Home();
                    // After Home, the same alarm posts exactly one notification, whose title and
                    // text must be one of the eight pairs.
                    AndroidHost.FireAlarm(0);
                    var notification = Assert.Single(AndroidHost.Notifications).Notification;
                    Assert.Contains((notification.Title, notification.Text), texts);

                    // Tapping the notification puts the tab bar at the bottom of the stack and
                    // starts the mini session. After 2 s its detail screen is in front, and after
                    // 3 min "Saved" is shown. The second pass checks that a later tap works the
                    // same way.
                    AndroidHost.TapNotification(0);
                    Assert.IsType<EaseTabbarActivity>(AndroidHost.Activities.First());
                    Assert.True(DeviceApp.WaitFor(() => AndroidHost.Notifications.Any(n => n.Notification.Text == "A short pause")));
                    AndroidHost.Wait(2000);
                    Assert.IsType<SessionDetailActivity>(AndroidHost.CurrentActivity);
                    AndroidHost.Wait(3 * 60 * 1000);
                    Assert.True(Shows("message TextView \"Saved\""));
                    AndroidHost.Back();
                }
            });
        }

        /// <summary>
        /// Looks up a string resource by name in the app's package, on the looper.
        /// </summary>
        private static string Text(string name) => AndroidHost.Invoke(() => AndroidHost.Application.GetString(AndroidHost.Application.Resources.GetIdentifier(name, "string", AndroidHost.PackageName)));

        [Fact]
        public void PushMessage_ShownAsNotification_TapOpensTheApp()
        {
            var dataDir = DeviceApp.NewDataDir();
            // There is no account in this folder, so the tap on the push notification opens the
            // welcome screen.
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                AndroidHost.Home();
                var push = (NotificationService)AndroidHost.GetService(typeof(NotificationServiceImpl));
                // The message's "title" and "message" entries become the notification's title and
                // text.
                AndroidHost.Invoke(() => push.OnMessageReceived(new Dictionary<string, string> { { "title", "Ease" }, { "message", "A new course is here" } }));
                AndroidHost.WaitIdle();

                var notification = Assert.Single(AndroidHost.Notifications).Notification;
                Assert.Equal(("Ease", "A new course is here"), (notification.Title, notification.Text));
                AndroidHost.TapNotification(0);
                Assert.IsType<WelcomeActivity>(AndroidHost.CurrentActivity);
                Assert.Contains("activity Ease2.Droid.Views.Welcome.WelcomeActivity\n", AndroidHost.DescribeScreen());
            });
            DeviceApp.Delete(dataDir);
        }
    }
}
