using System;
using System.Linq;
using System.Threading.Tasks;
using EaseServer;
using Microsoft.AspNetCore.Builder;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// Runs the server stand-in in-process on a free loopback port for the tests of the "server" collection,
    /// and points the app's REST client at it through EASE_SERVER.
    /// </summary>
    public class ServerFixture : IAsyncLifetime
    {
        private WebApplication _app;

        /// <summary>
        /// Root of the running server, ending in "/".
        /// </summary>
        public string Url { get; private set; }

        public async Task InitializeAsync()
        {
            _app = ServerApp.Build(new[] { "--urls", "http://127.0.0.1:0" });
            await _app.StartAsync();
            Url = _app.Urls.First().TrimEnd('/') + "/";
            Environment.SetEnvironmentVariable("EASE_SERVER", Url);
        }

        public async Task DisposeAsync()
        {
            await _app.StopAsync();
            await _app.DisposeAsync();
        }
    }

    [CollectionDefinition("server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }
}
