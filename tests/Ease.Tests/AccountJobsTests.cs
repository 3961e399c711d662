/*
 * Drives the Ease phone app through AndroidHost the way a user does, against the server from
 * ServerFixture, and checks screens, the activity stack and what the resolved managers report.
 * Each test makes a new data directory, runs its steps inside DeviceApp.WithApp and deletes the
 * directory at the end. A test that checks what survives a restart calls WithApp a second time
 * with the same directory and launches again. Accounts get a fresh e-mail each time, so no two
 * tests share a user on the server. Screen checks look for text from DescribeScreen in the form
 * id, view type, quoted text.
 */
using System;
using System.Linq;
using System.Net.Http;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using Android.Host;
using Android.Views;
using Android.Widget;
using Autofac;
using Ease.Droid;
using Ease.Droid.Views;
using Ease.Droid.Views.Article;
using Ease.Droid.Views.Checkout;
using Ease.Interface;
using Ease.Model;
using Ease.Training;
using Ease2.Droid.Views;
using Ease2.Droid.Views.Login;
using Ease2.Droid.Views.Welcome;
using SynaptikonFramework.Interfaces.Auth;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// The account jobs on the phone as a user does them: register, log in, password recovery, the account tab,
    /// the info pages and the language.
    /// </summary>
    [Collection("server")]
    public class AccountJobsTests
    {
        /// <summary>
        /// The fixture of the xUnit "server" collection: every test class in that collection gets
        /// this one instance, and those classes do not run in parallel with each other. Its Url is
        /// also where the password recovery test reads the outbox.
        /// </summary>
        private readonly ServerFixture _server;

        public AccountJobsTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public void Register_CreatesTheAccountAndOpensTheQuestionnaire()
        {
            var dataDir = DeviceApp.NewDataDir();
            var email = NewEmail();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                AndroidHost.Tap("newUserButton");
                // Taking a name makes FillIn type into textUserName, which is the register form's
                // extra field.
                FillIn(email, "secret1", "Anna");

                Assert.Contains(AndroidHost.Activities, a => a is OnBoardingQuestionsActivity);
                // A non-empty training list shows that registering also left the catalogue in the
                // local database.
                Assert.NotEmpty(Task.Run(() => App.Container.Resolve<TrainingDatabaseAccessor>().GetTrainings()).Result);
                // A second Register with the same e-mail must answer UserExists, which proves the
                // form created the account on the server and not only locally.
                Assert.Equal(LoginError.UserExists, Task.Run(() => App.Container.Resolve<ILoginManager>().Register(email, "Anna", "other1")).Result.Error);
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void Register_RefusesATakenOrMalformedEmailOnTheForm()
        {
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                // The account is made only after Launch, because NewAccount resolves ILoginManager
                // from App.Container.
                var taken = NewAccount();
                AndroidHost.Tap("newUserButton");

                // The taken address must give the server's message. The loop below gives the
                // form's own check an empty address and one without an @.
                FillIn(taken, "secret1", "Anna");
                Assert.Contains("message TextView \"There is already an account with this e-mail.\"", AndroidHost.DescribeScreen());
                foreach (var email in new[] { "", "anna.example.com" })
                {
                    FillIn(email, "secret1", "Anna");
                    Assert.Contains("message TextView \"Please enter a valid e-mail address.\"", AndroidHost.DescribeScreen());
                }
                // After all three refused submits the login form is still the current activity.
                Assert.IsType<LoginActivity>(AndroidHost.CurrentActivity);
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void Login_WrongPasswordStaysOnTheForm_RightOneOpensTheOverviewAndHoldsForANewStart()
        {
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                var email = NewAccount();
                AndroidHost.Tap("returningUserButton");

                // A wrong password must keep LoginActivity current and show the message. The right
                // password is then tried on the same form.
                FillIn(email, "wrong1");
                Assert.IsType<LoginActivity>(AndroidHost.CurrentActivity);
                Assert.Contains("message TextView \"The e-mail or the password is wrong.\"", AndroidHost.DescribeScreen());

                FillIn(email, "secret1");
                Assert.Contains(AndroidHost.Activities, a => a is EaseTabbarActivity);
            });

            // Second start with the same data directory: the overview must open without logging in
            // again, so the login was stored.
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                Assert.Contains(AndroidHost.Activities, a => a is EaseTabbarActivity);
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void PasswordRecovery_TheMailedCodeSetsTheNewPasswordAndLogsIn()
        {
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                var email = NewAccount();
                AndroidHost.Tap("returningUserButton");
                AndroidHost.Tap("LoginForgotFassButton");
                AndroidHost.TypeText("textEmailAddress", email);
                AndroidHost.Tap("RecoverPasswordSubmitButton");

                // The server's outbox is a JSON array of mails with "to" and "code". Last takes
                // the newest mail sent to this address.
                var outbox = JsonNode.Parse(new HttpClient().GetStringAsync(_server.Url + "outbox").Result).AsArray();
                var mail = outbox.Last(m => (string)m["to"] == email);
                AndroidHost.TypeText("confirmation_code", (string)mail["code"]);
                AndroidHost.TypeText("textPassword", "newsecret");
                // The submit button is the same one used to request the code, now with the code
                // and new password filled in.
                AndroidHost.Tap("RecoverPasswordSubmitButton");

                Assert.Contains(AndroidHost.Activities, a => a is EaseTabbarActivity);
                var loginManager = App.Container.Resolve<ILoginManager>();
                // The old password "secret1" must now fail with WrongCredentials, which shows the
                // new password replaced it.
                Assert.Equal(LoginError.WrongCredentials, Task.Run(() => loginManager.Login(email, "secret1")).Result.Error);
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void AccountTab_ShowsTheUserItsMenuOpensThePages_LogOutLeadsToWelcome()
        {
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                var email = LogIn();
                OpenAccountTab();

                var screen = AndroidHost.DescribeScreen();
                Assert.Contains("textUserName TextView \"Anna\"", screen);
                Assert.Contains("textEmailAddress TextView \"" + email + "\"", screen);
                // "Free" is the status a new account gets, as the account tab shows it.
                Assert.Contains("account TextView \"Free\"", screen);
                // Each pair is a menu entry id and the activity it must open. Back returns to the
                // account tab before the next entry is tapped.
                foreach (var (entry, page) in new[] { ("main_menu_tos", typeof(TOSActivity)), ("main_menu_policy", typeof(PrivacyPolicyActivity)),
                    ("main_menu_help", typeof(HelpActivity)), ("info", typeof(AboutActivity)), ("inapppurchases", typeof(CheckoutActivity)) })
                {
                    AndroidHost.Tap(entry);
                    Assert.IsType(page, AndroidHost.CurrentActivity);
                    AndroidHost.Back();
                }

                AndroidHost.Tap("profileLogoutButton");
                Assert.Contains(AndroidHost.Activities, a => a is WelcomeActivity);
                // Logging out must remove the overview from the stack, not just cover it with
                // Welcome.
                Assert.DoesNotContain(AndroidHost.Activities, a => a is EaseTabbarActivity);
            });

            DeviceApp.WithApp(dataDir, () =>
            {
                AndroidHost.Launch();
                // The next start opens Welcome, so the logout was stored too.
                Assert.IsType<WelcomeActivity>(AndroidHost.CurrentActivity);
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void InfoPages_ShowWhatTheirMediatorGives_AboutTheVersion()
        {
            var dataDir = DeviceApp.NewDataDir();
            DeviceApp.WithApp(dataDir, () =>
            {
                // No login happens here: the info pages are opened by asking IEaseViewManager to
                // jump to each view, not through the menu.
                AndroidHost.Launch();
                foreach (var (view, title, content) in new[] {
                    (ViewEnumeration.TOS, "Terms of use", "webview WebView url \"https://ease.example.com/terms\""),
                    (ViewEnumeration.PrivacyPolicy, "Privacy policy", "webview WebView url \"https://ease.example.com/privacy\""),
                    (ViewEnumeration.Help, "Help", "webview WebView url \"https://ease.example.com/faq\""),
                    (ViewEnumeration.About, "About Ease", "version_text TextView \"Version 10031\"") })
                {
                    AndroidHost.Invoke(() => App.Container.Resolve<IEaseViewManager>().JumpToView(view));
                    // WaitIdle comes before DescribeScreen so the jump has finished before the
                    // screen is read.
                    AndroidHost.WaitIdle();

                    var screen = AndroidHost.DescribeScreen();
                    Assert.Contains("toolbar_centertextview TextView \"" + title + "\"", screen);
                    // The three web pages are checked by the URL their WebView loads. The About
                    // page is checked by its version text.
                    Assert.Contains(content, screen);
                    AndroidHost.Back();
                }
            });
            DeviceApp.Delete(dataDir);
        }

        [Fact]
        public void Language_GermanSwitchesTextsAndCatalogueAndHoldsForANewStart()
        {
            var dataDir = DeviceApp.NewDataDir();
            try
            {
                DeviceApp.WithApp(dataDir, () =>
                {
                    AndroidHost.Launch();
                    LogIn();
                    OpenAccountTab();
                    AndroidHost.Tap("main_menu_language");
                    // The assertions fix the list order: index 0 is Deutsch and index 1 is
                    // English, which is why the tap below uses 0.
                    Assert.Contains("[0] Button \"Deutsch\"", AndroidHost.DescribeScreen());
                    Assert.Contains("[1] Button \"English\"", AndroidHost.DescribeScreen());

                    AndroidHost.Tap("editListView", 0);
                    // Choosing a language leaves the current screen, so the test waits until the
                    // tab bar is current again before reading it.
                    Assert.True(DeviceApp.WaitFor(() => AndroidHost.CurrentActivity is EaseTabbarActivity));
                    // The account tab is the last tab, so its title shows whether the UI texts
                    // changed.
                    Assert.Equal("Konto", TabTitles().Last());
                    var trainings = Task.Run(() => App.Container.Resolve<TrainingDatabaseAccessor>().GetTrainings()).Result;
                    // Training 1's description must now be German, which shows the catalogue was
                    // reloaded for the new language and not only the UI texts.
                    Assert.StartsWith("Grundkurs", trainings.Single(t => t.Id == 1).Description);
                });

                DeviceApp.WithApp(dataDir, () =>
                {
                    AndroidHost.Launch();
                    // On a new start the overview may be covered again (checkout, messages), so
                    // the test goes back to the tab bar before reading the titles.
                    BackToTabBar();
                    Assert.Equal("Konto", TabTitles().Last());
                });
            }
            finally
            {
                // The language is the device's again for the other tests.
                AndroidHost.Locale = null;
            }
            DeviceApp.Delete(dataDir);
        }

        /// <summary>
        /// The "N" format gives 32 hex digits without hyphens. Each call yields a new address, so
        /// accounts never collide on the shared server.
        /// </summary>
        private static string NewEmail() => "account-" + Guid.NewGuid().ToString("N") + "@example.com";

        /// <summary>
        /// An account on the server named Anna with password "secret1", not logged in on the phone.
        /// </summary>
        private static string NewAccount()
        {
            var email = NewEmail();
            var loginManager = App.Container.Resolve<ILoginManager>();
            // Task.Run(...).Result blocks until the server answers. A failed registration ends the
            // test here.
            Assert.True(Task.Run(() => loginManager.Register(email, "Anna", "secret1")).Result.Success);
            // Logging out afterwards leaves the phone on the signed-out screens, so the test can
            // go through the forms itself.
            Task.Run(() => loginManager.Logout()).Wait();
            return email;
        }

        /// <summary>
        /// Fills in the shown login or register form and submits it.
        /// </summary>
        private static void FillIn(string email, string password, string name = null)
        {
            // Only the register form has a name field; login calls pass no name and skip it.
            if (name != null)
            {
                AndroidHost.TypeText("textUserName", name);
            }
            AndroidHost.TypeText("textEmailAddress", email);
            AndroidHost.TypeText("textPassword", password);
            // The login and register forms both submit with LoginSubmitButton.
            AndroidHost.Tap("LoginSubmitButton");
        }

        /// <summary>
        /// Logs a new account in from Welcome and closes what the overview shows over it (checkout, messages).
        /// </summary>
        private static string LogIn()
        {
            var email = NewAccount();
            AndroidHost.Tap("returningUserButton");
            FillIn(email, "secret1");
            // The overview may open with other screens on top of it, so BackToTabBar clears them
            // before the test goes on.
            BackToTabBar();
            return email;
        }

        private static void BackToTabBar()
        {
            // At most three Back presses, stopping as soon as the tab bar is current. For example,
            // with checkout and one message on top, two presses are enough. If more screens are
            // left, the assertion after the loop fails.
            for (int i = 0; i < 3 && !(AndroidHost.CurrentActivity is EaseTabbarActivity); i++)
            {
                AndroidHost.Back();
            }
            Assert.IsType<EaseTabbarActivity>(AndroidHost.CurrentActivity);
        }

        /// <summary>
        /// Reads the navigation bar's children in order as TextViews inside AndroidHost.Invoke and
        /// returns their texts.
        /// </summary>
        private static string[] TabTitles() => AndroidHost.Invoke(() =>
        {
            var navigation = (ViewGroup)DeviceApp.FindView("navigation");
            return Enumerable.Range(0, navigation.ChildCount).Select(i => ((TextView)navigation.GetChildAt(i)).Text).ToArray();
        });

        /// <summary>
        /// The account tab is the last one.
        /// </summary>
        private static void OpenAccountTab()
        {
            // The index is the tab count minus one. For example, with five tabs it taps child 4.
            AndroidHost.Tap("navigation", TabTitles().Length - 1);
        }
    }
}
