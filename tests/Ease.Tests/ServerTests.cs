using System;
using System.IO;
using System.IO.Compression;
using System.Net;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Http.Json;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading.Tasks;
using NLayer;
using Xunit;

namespace Ease.Tests
{
    /// <summary>
    /// The server stand-in over plain HTTP, as the app's REST client and media download reach it.
    /// </summary>
    [Collection("server")]
    public class ServerTests
    {
        private readonly HttpClient _client;

        public ServerTests(ServerFixture server)
        {
            _client = new HttpClient { BaseAddress = new Uri(server.Url) };
        }

        /// <summary>
        /// The password as the app sends it: RSA-OAEP-SHA256 with the app's public key, base64.
        /// </summary>
        private static string Encrypt(string password)
        {
            using var rsa = RSA.Create();
            rsa.ImportFromPem(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "public.key")));
            return Convert.ToBase64String(rsa.Encrypt(Encoding.UTF8.GetBytes(password), RSAEncryptionPadding.OaepSHA256));
        }

        private static async Task<JsonNode> Json(HttpResponseMessage response) => JsonNode.Parse(await response.Content.ReadAsStringAsync());

        /// <summary>
        /// Registers a new user and returns its id, with the client signed in as that user.
        /// </summary>
        private async Task<int> SignUp()
        {
            var answer = await _client.PostAsJsonAsync("api/auth/register", new { email = Guid.NewGuid().ToString("N") + "@test.example", name = "Tess", password = Encrypt("secret1") });
            var auth = await Json(answer);
            _client.DefaultRequestHeaders.Authorization = new AuthenticationHeaderValue("Bearer", (string)auth["accessToken"]);
            return (int)auth["user"]["id"];
        }

        [Fact]
        public async Task RegisterThenLogin_WrongPasswordIsRefused()
        {
            var email = Guid.NewGuid().ToString("N") + "@debug.example";
            var registered = await _client.PostAsJsonAsync("api/auth/register", new { email, name = "Tess", password = Encrypt("secret1") });
            Assert.Equal(HttpStatusCode.Created, registered.StatusCode);
            var user = (await Json(registered))["user"];
            Assert.Equal("Free", (string)user["statuses"][0]);
            Assert.True((bool)user["debug"]);

            var login = await _client.PostAsJsonAsync("api/auth/login", new { email, password = Encrypt("secret1") });
            Assert.Equal(HttpStatusCode.OK, login.StatusCode);
            Assert.Equal((int)user["id"], (int)(await Json(login))["user"]["id"]);

            var wrong = await _client.PostAsJsonAsync("api/auth/login", new { email, password = Encrypt("secret2") });
            Assert.Equal(HttpStatusCode.Unauthorized, wrong.StatusCode);
            Assert.Equal("wrong_credentials", (string)(await Json(wrong))["error"]);
        }

        [Fact]
        public async Task ProgressPostThenGet_OnlyWithTheUsersToken()
        {
            var userId = await SignUp();
            var row = new { startTime = 1700000000L, version = 2L, variant = "default", endTime = 1700000600L, trainingId = 1, sessionId = 2, quitPosition = 0 };

            var posted = await _client.PostAsJsonAsync($"api/users/{userId}/progress", new { progress = new[] { row } });
            Assert.Equal(HttpStatusCode.Created, posted.StatusCode);
            var got = await _client.GetAsync($"api/users/{userId}/progress");
            Assert.Equal(HttpStatusCode.OK, got.StatusCode);
            var rows = (await Json(got))["progress"].AsArray();
            Assert.Single(rows);
            Assert.Equal(2, (int)rows[0]["sessionId"]);

            Assert.Equal(HttpStatusCode.Unauthorized, (await _client.GetAsync($"api/users/{userId + 1}/progress")).StatusCode);
            _client.DefaultRequestHeaders.Authorization = null;
            Assert.Equal(HttpStatusCode.Unauthorized, (await _client.GetAsync($"api/users/{userId}/progress")).StatusCode);
        }

        [Fact]
        public async Task TrainingConfig_InEachLanguage()
        {
            var userId = await SignUp();
            var german = (await Json(await _client.GetAsync($"api/training/config?userId={userId}&variant=default")))["training_config"];
            var english = (await Json(await _client.GetAsync($"api/training/config?userId={userId}&variant=default_en")))["training_config"];

            Assert.Equal(2, (int)german["version"]);
            Assert.StartsWith("Grundkurs", (string)german["trainings"][0]["description"]);
            Assert.DoesNotContain("Grundkurs", (string)english["trainings"][0]["description"]);
        }

        [Fact]
        public async Task SignedMediaDownload_UnzipsToMp3OfItsDuration_TamperedSignatureRefused()
        {
            await SignUp();
            var sign = await Json(await _client.GetAsync("api/media/sign"));
            var query = $"?Expires={sign["Expires"]}&Policy={sign["Policy"]}&Signature={sign["Signature"]}&Key-Pair-Id={sign["Key-Pair-Id"]}";
            var baseUrl = (string)sign["BaseUrl"];

            var zip = await _client.GetAsync(baseUrl + "0040/sessions/1_2_3_66_de.mp3.zip" + query);
            Assert.Equal(HttpStatusCode.OK, zip.StatusCode);
            using (var archive = new ZipArchive(await zip.Content.ReadAsStreamAsync()))
            using (var mp3 = new MemoryStream())
            {
                Assert.Equal("1_2_3_66_de.mp3", Assert.Single(archive.Entries).Name);
                archive.Entries[0].Open().CopyTo(mp3);
                mp3.Position = 0;
                Assert.Equal(3.0, new MpegFile(mp3).Duration.TotalSeconds, 0.1);
            }

            var tampered = query.Replace("Signature=", "Signature=x");
            Assert.Equal(HttpStatusCode.Forbidden, (await _client.GetAsync(baseUrl + "0040/sessions/1_2_3_66_de.mp3.zip" + tampered)).StatusCode);
            Assert.Equal(HttpStatusCode.NotFound, (await _client.GetAsync(baseUrl + "0040/sessions/1_9_3_66_de.mp3.zip" + query)).StatusCode);
        }
    }
}
