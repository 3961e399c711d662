using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using Autofac;
using Newtonsoft.Json.Linq;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.Purchase;
using SynaptikonFramework.Xamarin.Feedback;
using Xunit;

namespace Ease.Tests
{
    [Collection("server")]
    public class FeedbackPurchaseTests
    {
        private readonly ServerFixture _server;

        public FeedbackPurchaseTests(ServerFixture server)
        {
            _server = server;
        }

        [Fact]
        public async Task Feedback_ReachesTheServerThroughTheHostMap()
        {
            using (var app = ScheduledTasksTests.Start(ScheduledTasksTests.NewDatabase(), new ScheduledTasksTests.RecordingViews(), new ScheduledTasksTests.RecordingScreen()))
            {
                var user = (await ScheduledTasksTests.Register(app)).User;
                await app.Resolve<IUserFeedbackHelper>().SendUserFeedback(RatingInputVO.Rating.Dislike, "Too slow");

                using (var client = new HttpClient())
                {
                    var posts = JArray.Parse(await client.GetStringAsync(_server.Url + "feedback"));
                    var post = posts.Single(p => (int)p["userId"] == user.Id);
                    Assert.Equal("Dislike", (string)post["rating"]);
                    Assert.Equal("Too slow", (string)post["feedback"]);
                    Assert.Equal("Ease User Feedback | Android | 10031 | " + user.Email, (string)post["subject"]);
                    Assert.False((bool)post["isPremium"]);
                }
            }
        }

        [Fact]
        public async Task Purchase_IsAnsweredUnpaid_PremiumStaysLocked()
        {
            using (var app = ScheduledTasksTests.Start(ScheduledTasksTests.NewDatabase(), new ScheduledTasksTests.RecordingViews(), new ScheduledTasksTests.RecordingScreen()))
            {
                await ScheduledTasksTests.Register(app);
                var products = app.Resolve<IProductManager>();
                IProduct[] offered = null;
                products.GetProductsInfo(p => offered = p, e => Assert.Fail(e.ToString()), "");
                Assert.Equal(new[] { "nn.ease.sub.3m.100_gplay", "nn.ease.sub.12m.50_gplay" }, offered.Select(p => p.ExternalId));

                IProduct bought = null;
                ProductError? error = null;
                await products.PurchaseProduct(offered[1], p => bought = p, e => error = e);
                Assert.Null(bought);
                Assert.Equal(ProductError.NotPaid, error);
                Assert.Empty(await products.RestorePurchases());

                var inventory = app.Resolve<IInventoryManager>();
                Assert.False(await inventory.IsUserHavingStatus(InventoryEnums.UserStatus.Premium));
                Assert.True(await inventory.IsUserHavingStatus(InventoryEnums.UserStatus.Free));
            }
        }
    }
}
